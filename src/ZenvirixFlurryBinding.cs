/*
 * Forwards a string to the native _sendMessageFlurry function on iOS.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ZenvirixFlurryBinding : MonoBehaviour
{
	
	/// <summary>
	/// __Internal binds to symbols linked into the app binary.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _sendMessageFlurry(string appSignature);

	public static void sendMessage(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			_sendMessageFlurry(appSignature);
	}
}
