/*
 * Wraps a non-nil MessagePack value together with a SHA-1 hash of its packed bytes, and reads such
 * wrapped values back while checking the hash. GetBytes writes a two-entry dictionary holding the
 * value under "object" and the 20-byte hash under "hash". Load and TryLoad parse bytes, optionally
 * skip a 20-byte prefix, and pass the result through ExtractAndCheckHash, which recomputes the
 * hash with MessagePackExt.CalculateSHA1 and compares. A dictionary with no hash entry is accepted
 * unless the caller asks for one, so the same loader serves hashed and plain dictionaries.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using MsgPack;
using MsgPack.Serialization;
using ELROLIA.Common.Util;
using Util.Exceptions;
using Util.Properties;

namespace Util
{
    public class HashedMessagePackObject
    {
        private const string OBJECT_KEY = "object";
        private const string HASH_KEY = "hash";

        /// <summary>
        /// Computed on the first read of Hash and reused afterwards; MsgpackObject is read-only, so
        /// the cached value stays in step with it.
        /// </summary>
        private readonly Lazy<Sha1> _calculatedHashLazy;
        public MessagePackObject MsgpackObject { get; }
        public Sha1 Hash
        {
            get { return _calculatedHashLazy.Value; }
        }

        public HashedMessagePackObject(MessagePackObject msgpackObject)
        {
            // Nil is refused, so every instance wraps a real value whose hash can be computed.
            if (msgpackObject.IsNil)
            {
                throw new ArgumentException("Nil is not valid.");
            }
            this.MsgpackObject = msgpackObject;
            _calculatedHashLazy = new Lazy<Sha1>(() => this.MsgpackObject.CalculateSHA1());
        }

        public HashedMessagePackObject(MessagePackObjectDictionary dict) :
            this(new MessagePackObject(dict ?? throw new ArgumentNullException(nameof(dict))))
        { }

        /// <summary>
        /// Load a HashedMessagePackObject from a byte array. This method will fail, if the HashedMessagePackObject
        /// object can neither be deserialized from the given byte array directly, nor after removing the first 20
        /// bytes of the byte array. If you know that the resulting HashedMessagePackObject must/must not contain a
        /// Hash value, set throwIfNoHash accordingly; it will therefore make sure to really check.
        /// </summary>
        public static HashedMessagePackObject Load(byte[] fromData, bool throwIfNoHash = false)
        {
            if (fromData == null) throw new ArgumentNullException(nameof(fromData));
            var firstTry = fromData.ParseMessagePackBytes();
            // Input that does not parse to a dictionary is retried after dropping its first 20
            // bytes, the size of a SHA-1 hash, so data with a raw hash in front of the dictionary
            // still loads. A second non-dictionary result is rejected by ExtractAndCheckHash.
            if (!firstTry.IsDictionary)
            {
                fromData = fromData[20..];
                firstTry = fromData.ParseMessagePackBytes();
            }
            return new HashedMessagePackObject(ExtractAndCheckHash(firstTry, throwIfNoHash)) ?? throw new InvalidOperationException(); ;
        }

        public static bool TryLoad(byte[] fromData, [NotNullWhen(true)] out HashedMessagePackObject hashed, bool throwIfNoHash = false)
        {
            if (fromData == null) throw new ArgumentNullException(nameof(fromData));
            try
            {
                // Only parse and hash-check failures turn into false; other exceptions from Load
                // reach the caller.
                hashed = Load(fromData, throwIfNoHash);
                return true;
            }
            catch (MessagePackParseException)
            {
                hashed = null;
                return false;
            }
            catch (ExtractHashException)
            {
                hashed = null;
                return false;
            }
        }

        public byte[] GetBytes()
        {
            var serializer = MessagePackSerializer.Get<MessagePackObject>();
            byte[] bytes;
            using (var stream = new MemoryStream())
            {
                // The packed form is the "object"/"hash" dictionary, which Load reads back through
                // the two-entry branch of ExtractAndCheckHash.
                serializer.Pack(stream, AsHashedDict());
                bytes = stream.ToArray();
            }
            return bytes ?? throw new InvalidOperationException();
        }

        private MessagePackObject AsHashedDict()
        {
            var messagePackObjectDictionary = new MessagePackObjectDictionary {
                [OBJECT_KEY] = this.MsgpackObject,
                [HASH_KEY] = this.Hash.GetBytes()
            };
            return new MessagePackObject(messagePackObjectDictionary);
        }

        public static bool TryExtractHash(MessagePackObject msgPackObject, out MessagePackObject result)
        {
            try
            {

                // Passes true, so a dictionary without a hash entry counts as a failure here.
                result = ExtractAndCheckHash(msgPackObject, true);
                return true;
            }
            catch (ArgumentException)
            {
                result = MessagePackObject.Nil;
                return false;
            }
            catch (ExtractHashException)
            {
                result = MessagePackObject.Nil;
                return false;
            }
        }

        private static MessagePackObject ExtractAndCheckHash(MessagePackObject obj, bool throwIfNoHash)
        {
            if (!obj.IsDictionary)
            {
                throw new ExtractHashException(Resources.HashedWasNotDictionary);
            }
            var dict = obj.AsDictionary();
            if (!dict.ContainsKey(HASH_KEY))
            {
                if (throwIfNoHash)
                {
                    throw new ExtractHashException(Resources.DictionaryContainsNoHash);
                }
                return new MessagePackObject(dict);
            }
            var messagePackObject = dict[HASH_KEY];
            if (!messagePackObject.IsRaw)
            {
                throw new ExtractHashException(Resources.HashNotBinary);
            }
            var bytes = messagePackObject.AsBinary();
            // A SHA-1 digest is 20 bytes, so any other length is rejected before comparing.
            if (bytes.Length != 20)
            {
                throw new ExtractHashException(Resources.HashInvalidLength);
            }
            var originalHash = new Sha1(bytes);
            MessagePackObject extracted;
            Sha1 calculatedHash;
            // Example: {"object": x, "hash": h} hashes x alone and returns x. {"a": 1, "b": 2,
            // "hash": h} has three entries, so it falls to the other branch and the hash covers
            // {"a": 1, "b": 2}. A dictionary with "object" plus another key besides "hash" is also
            // handled the second way.
            if (dict.ContainsKey(OBJECT_KEY) && dict.Count == 2)
            {
                extracted = dict[OBJECT_KEY];
                calculatedHash = extracted.CalculateSHA1()!;
            }
            else
            {
                // Removes the hash entry from a copy of the dictionary taken from the input object,
                // so the verified result never contains it.
                dict = new MessagePackObjectDictionary(dict);
                dict.Remove(HASH_KEY);
                calculatedHash = new MessagePackObject(dict).CalculateSHA1()!;
                extracted = new MessagePackObject(dict);
            }
            // The stored hash must equal one recomputed from the repacked value, so the check
            // depends on repacking giving the same bytes the hash was made from.
            if (!originalHash.Equals(calculatedHash))
            {
                throw new ExtractHashException("Hashes did not match.");
            }
            return extracted;
        }
    }
}
