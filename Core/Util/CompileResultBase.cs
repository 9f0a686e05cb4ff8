/*
 * Abstract disposable result exposing a stream plus two Sha1 values; subclasses implement every
 * member, including Dispose.
 */
using System;
using System.IO;
using Google.Protobuf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Util;

namespace Util
{
    public abstract class CompileResultBase : IDisposable
    {
        public abstract Stream Stream { get; }
        public abstract Sha1 Sha1 { get; }
        public abstract Sha1 SsplogSha1 { get; }
        public abstract void Dispose();
    }
}
