/*
 * Computes a SHA-1 over a protobuf message's serialized bytes, so messages with equal encodings
 * give equal hashes.
 */
using System;
using Google.Protobuf;
using Sha1 = Util.Sha1;

namespace Util.Serialization;

public static class ProtobufExtensions
{
    public static Sha1 CalculateSha1(this IMessage message)
    {
        if (message is null) throw new ArgumentNullException(nameof(message));

        return Sha1.CalculateSha1(message.ToByteArray());
    }
}
