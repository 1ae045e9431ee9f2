/*
 * Sends a string to the native _sendMessageOther function, but only on the iOS player.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ZenvirixOtherMessagesBinding : MonoBehaviour
{
	
	/// <summary>
	/// Resolved from the app binary itself.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _sendMessageOther(string appSignature);

	public static void sendMessage(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			_sendMessageOther(appSignature);
	}
}
