/*
 * Enables the touch input controller on iOS and Android players and the other controller on all
 * other platforms, including the editor.
 */
using UnityEngine;

public class InputSlectionDevice : MonoBehaviour {

	FPSInputController editorInput;
	FPSInputControllerMobile mobileInput;


	void Start () {

		editorInput=gameObject.GetComponent<FPSInputController>();
		mobileInput=gameObject.GetComponent<FPSInputControllerMobile>();
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			editorInput.enabled=false;
			mobileInput.enabled=true;
		}
		else
		{
			editorInput.enabled=true;
			mobileInput.enabled=false;
		}
	}
}
