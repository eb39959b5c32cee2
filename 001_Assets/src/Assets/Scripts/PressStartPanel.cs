/*
 * Coroutine that ends on the first frame Return is pressed, yielding one frame at a time until
 * then.
 */
using UnityEngine;
using System.Collections;

public class PressStartPanel : MonoBehaviour 
{
	public IEnumerator WaitForSignIn()
	{

        while(true)
        {
            if(Input.GetKeyDown(KeyCode.Return))
            {
                break;
            }

            yield return null;
        }
		
	}
}
