/*
 * Mirrors this object sideways to match TedWalking.FacingRight by setting its local X scale to 1
 * when facing right and -1 when facing left; it starts mirrored.
 */
using UnityEngine;
using UnityEngine.UI;
using Resources2DDL;

namespace Resources2DDL
{
    public class ColliderFix : MonoBehaviour {

	void Start () {

            // Writing exactly ±1 drops any other X scale size this object had.
            Vector3 theScale = transform.localScale;
            theScale.x = -1f;
            transform.localScale = theScale;


        }

	void Update () {

			if (TedWalking.FacingRight == false)
			{
				Vector3 theScale = transform.localScale;
				theScale.x = -1f;
				transform.localScale = theScale;
			}

			if (TedWalking.FacingRight == true)
			{
				Vector3 theScale = transform.localScale;
				theScale.x = 1f;
				transform.localScale = theScale;
			}
        }
}
}
