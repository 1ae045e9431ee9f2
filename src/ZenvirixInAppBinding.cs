/*
 * Hands a string to the native _sendMessageInApp function in iOS builds.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ZenvirixInAppBinding : MonoBehaviour
{
	
	[DllImport ("__Internal")]
	private static extern void _sendMessageInApp(string appSignature);

	public static void sendMessage(string appSignature)
	{
		// Any other platform ignores the call without error.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			_sendMessageInApp(appSignature);
	}
}
