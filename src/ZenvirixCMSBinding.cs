/*
 * Passes a string to a native function linked into iOS builds.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ZenvirixCMSBinding : MonoBehaviour
{
	
	[DllImport ("__Internal")]
	private static extern void _sendMessage(string appSignature);

	
	public static void sendMessage(string appSignature)
	{
		// Elsewhere the string is dropped without error.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			_sendMessage(appSignature);
	}
}
