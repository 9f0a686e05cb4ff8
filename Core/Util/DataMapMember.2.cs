/*
 * Abstract node in a tree of data map members, each holding a parent struct, a size, an optional
 * array list and an offset relative to that parent. Absolute offsets come from adding the offsets
 * up the parent chain.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json.Linq;

namespace Util
{
    public abstract class DataMapMember
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _name;

        public DataMapStruct Parent { get; }
        public DataMapMemberType Type { get; }
        public bool IsStruct => Type == DataMapMemberType.Struct;
        public string Name => _name ?? throw new InvalidOperationException();
        public int TotalSize { get; }
        public List<int> Array { get; }
        /// <summary>
        /// A non-null list marks the member as an array.
        /// </summary>
        public bool IsArray => Array != null;
        protected int RelativeAddress { get; }

        public int AbsoluteAddress
        {
            get
            {
                int relativeAddress = RelativeAddress;
                int? parentAddress = Parent?.AbsoluteAddress;
                // The + applies before ??, so with no parent the sum is null and the result is 0
                // whatever the relative offset; for example, offsets 8 and then 4 below a root
                // give 12.
                return relativeAddress + parentAddress ?? default;
            }
        }

        protected DataMapMember(DataMapStruct parent, string name, int relativeAddress, int totalSize, DataMapMemberType type, List<int> array)
        {
            Parent = parent;
            _name = name;
            RelativeAddress = relativeAddress;
            TotalSize = totalSize;
            Type = type;
            Array = array;
        }

        public abstract DataMapMember CloneWithNewParent(DataMapStruct newParent);
        public override string ToString() => ToJson().ToString() ?? throw new InvalidOperationException();
        public abstract JToken ToJson();
    }
}
