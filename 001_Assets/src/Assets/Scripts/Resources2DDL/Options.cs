/*
 * A text-speed choice between two toggles. Toggle() flips FastToggle, and each frame Update forces
 * both UI toggles to match and writes DialogueManager_Hub.TextSpeed as 0.08 for medium or 0.03 for
 * fast. FastToggle is set back to false in Start.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Resources2DDL
{
	public class Options : MonoBehaviour
	{

	    public Toggle MediumTextSpeed;
	    public Toggle FastTextSpeed;

	   
	    private bool FastToggle;


        // Use this for initialization
        void Start()
        {
	        FastToggle = false;

	        
	    }

	    // Update is called once per frame
	    void Update()
        {
	        // Update overwrites isOn every frame, so a toggle's own click state is replaced; the
	        // setting changes only through Toggle().
	        if (!FastToggle)
	        {
	            FastTextSpeed.isOn = false;
	            MediumTextSpeed.isOn = true;
	           
	            DialogueManager_Hub.TextSpeed = 0.08f;
                
	        }

	        if (FastToggle)
	        {
	            MediumTextSpeed.isOn = false;
	            FastTextSpeed.isOn = true;

				DialogueManager_Hub.TextSpeed = 0.03f;
	            
			}
           
        }
       
        public void Toggle()
        {
			FastToggle = !FastToggle;
	        
        }

       
    }
}
