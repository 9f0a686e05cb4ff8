/*
 * Converts between MessagePack values and bytes with the MsgPack library and hashes values by
 * their packed form. HashedMessagePackObject relies on CalculateSHA1 both to create and to check
 * hashes.
 */
using System;
using System.IO;
using MsgPack;
using MsgPack.Serialization;
using ELROLIA.Common.Util;
using Util.Exceptions;

namespace Util
{
    public static class MessagePackExt
    {
        public static byte[] ToBytes(this MessagePackObject messagePackObject)
        {
            var serializer = MessagePackSerializer.Get<MessagePackObject>();
            byte[] bytes;
            using (var stream = new MemoryStream())
            {
                serializer.Pack(stream, messagePackObject);
                bytes = stream.ToArray();
            }
            return bytes ?? throw new InvalidOperationException();
        }

        public static Sha1 CalculateSHA1(this MessagePackObject pack)
        {
            // The hash covers the packed bytes from ToBytes, so two values hash alike only if they
            // pack to the same bytes.
            return Sha1.CalculateSha1(pack.ToBytes());
        }

        public static MessagePackObject ParseMessagePackBytes(this byte[] msgPackData)
        {
            if (msgPackData == null)
            {
                throw new ArgumentNullException(nameof(msgPackData));
            }
            try
            {
                using (var byteArrayUnpacker = Unpacker.Create(msgPackData))
                {
                    // Only the first item is read, and any bytes after it are ignored; when no
                    // item is read the result is Nil.
                    return byteArrayUnpacker.ReadItem() ?? MessagePackObject.Nil;
                }
            }
            catch (InvalidMessagePackStreamException ex)
            {
                // Each library parse error, and ArgumentException, is rethrown as
                // MessagePackParseException with the original kept as the inner exception; TryLoad
                // catches this type.
                throw new MessagePackParseException(ex.Message, ex);
            }
            catch (UnassignedMessageTypeException ex)
            {
                throw new MessagePackParseException(ex.Message, ex);
            }
            catch (MessageNotSupportedException ex)
            {
                throw new MessagePackParseException(ex.Message, ex);
            }
            catch (ArgumentException ex)
            {
                throw new MessagePackParseException(ex.Message, ex);
            }
        }
    }
}
