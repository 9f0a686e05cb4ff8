/*
 * Extension that hashes a protobuf message with SHA-1 over the bytes from ToByteArray, turning a
 * null result into InvalidOperationException.
 */
using Google.Protobuf;
using System;

namespace Util.Serialization
{
	public static class ProtobufExtensions
	{
		public static Sha1 CalculateSha1(this IMessage message)
		{
			if (message == null) throw new ArgumentNullException(nameof(message), $"[NullGuard] {nameof (message)} is null.");
			var result = Sha1.CalculateSha1(message.ToByteArray());
			return result ?? throw new InvalidOperationException(
				"[NullGuard] Return value of method 'Util.Sha1 Util.Serialization.ProtobufExtensions::CalculateSha1(Google.Protobuf.IMessage)' is null.");
		}
	}
}
