/*
 * A 2D follow camera. While AllowCameraTrack is true it SmoothDamps toward the target plus a
 * sideways look-ahead, keeps its depth offset from Start, and clamps X and Y. When the target is
 * missing it looks for a "Player"-tagged object at most every half second and does not move.
 * AllowCameraTrack is static, so it is shared by all instances, and Start sets it back to true.
 */
using UnityEngine;
using DrabeLia.Core;
using UnityStandardAssets.ImageEffects;


namespace Resources2DDL
{
    public class Camera2DFollow : MonoBehaviour {

        public Transform target;
        public GameObject CameraHolder;
        public float damping = 1; // How long Stops when player goes in opposite direction, Larger = Longer
        public float lookAheadFactor = 3;
        public float lookAheadReturnSpeed = 0.5f;
        public float lookAheadMoveThreshold = 0.1f;

        public float yPosRestriction = -1;

        public float xPosRestrictionLeft = 10;
        public float xPosRestrictionRight = 10;


    
        private float offsetZ;
        private Vector3 lastTargetPosition;
        private Vector3 currentVelocity;
        private Vector3 lookAheadPos;

        public static bool AllowCameraTrack = true; // Camera Trigger Code - Static

        public Transform[] spawnPoint;


        Animator cameraAni;

        private void Start()
        {

            lastTargetPosition = target.position;
            // The camera's Z distance from the target is stored once and added back in each target
            // point, so SmoothDamp does not pull the camera onto the target's plane.
            offsetZ = (transform.position - target.position).z;

                cameraAni = CameraHolder.GetComponent<Animator>();

                AllowCameraTrack = true;
            if (StatManager.TedDrunk) // Drunk Camera Effect
            {
                GetComponent<MotionBlurDrunk>().enabled = true;
            }
        }


        // Update is called once per frame
        private void Update() {

            if (target == null)
            {
                FindPlayer();
                return;
            }


            if (AllowCameraTrack) // Camera Trigger Code - Allows camera to track
            {
                // only update lookahead pos if accelerating or changed direction
                float xMoveDelta = (target.position - lastTargetPosition).x;

                // Example: if the target moves 0.3 in X in one frame, that is above the 0.1
                // threshold, so lookAheadPos becomes 3 × right = (3,0,0); smaller moves let it
                // shrink toward zero at 0.5 units per second.
                bool updateLookAheadTarget = Mathf.Abs(xMoveDelta) > lookAheadMoveThreshold;

                if (updateLookAheadTarget) {
                    lookAheadPos = lookAheadFactor*Vector3.right*Mathf.Sign (xMoveDelta);
                } else {
                    lookAheadPos = Vector3.MoveTowards (lookAheadPos, Vector3.zero, Time.deltaTime * lookAheadReturnSpeed);
                }

                Vector3 aheadTargetPos = target.position + lookAheadPos + Vector3.forward * offsetZ;
                Vector3 newPos = Vector3.SmoothDamp (transform.position, aheadTargetPos, ref currentVelocity, damping);

                // Clamp X and Y
                newPos = new Vector3(
	                Mathf.Clamp(newPos.x, xPosRestrictionLeft, xPosRestrictionRight),
	                Mathf.Clamp(newPos.y, yPosRestriction, Mathf.Infinity),
	                newPos.z
	                );

                transform.position = newPos;

                // This is updated only while tracking, so after tracking resumes the first delta
                // covers the whole time the camera was held.
                lastTargetPosition = target.position;
            }


        }

        void FindPlayer()
        {
            // nextTimeToSearch starts at 0, so the first search happens right away; later searches
            // wait 0.5 s whether or not they found a player.
            if (nextTimeToSearch <= Time.time)
            {
                GameObject searchResult = GameObject.FindGameObjectWithTag("Player");
                if (searchResult != null)
                    target = searchResult.transform;
                nextTimeToSearch = Time.time + 0.5f;
            }
        }

        private float nextTimeToSearch;


        public void Zooom()
        {
            cameraAni.SetTrigger("zoom");
        }
    }
}
