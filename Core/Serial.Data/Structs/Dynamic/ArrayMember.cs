/*
 * Holds an array member of a dynamic struct as a list of child members over the same byte buffer.
 * The list starts empty and is filled through Members. The indexer returns a child by position,
 * and Print writes the name and then each child four spaces deeper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using NullGuard;
using Protos.Dsg;

namespace Serial.Data.Structs.Dynamic
{
    public class ArrayMember: MemberBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public List<IMember> Members => _members ?? throw new InvalidOperationException();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<IMember> _members = new List<IMember>();

        public IMember this[int index] => Members[index] ?? throw new InvalidOperationException();

        public ArrayMember(Memory<byte> underlying): base(underlying) { }
        public ArrayMember(Memory<byte> underlying, MemberDef memberDef, int addrOffset): base(underlying, memberDef, addrOffset)
        {
            _members = new List<IMember>();
        }

        public override void Print(System.IO.TextWriter w, int indents)
        {
            w.WriteLine(Ind(indents) + Name + ":");
            foreach (var memberInfo in Members)
            {
                memberInfo.Print(w, indents + 4);
            }
        }
    }
}
