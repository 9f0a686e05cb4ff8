/*
 * Represents a struct-typed member as a list of named children. Print writes a type-and-name line
 * and then the children with four extra spaces of indent per level.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Dynamic;
using System.Linq;
using Protos.Dsg;

namespace Serial.Data.Structs.Dynamic
{
    /// <summary>
    /// Class used to represent a compound type
    /// </summary>
    public class CompoundMember: MemberBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public List<IMember> Members => _members ?? throw new InvalidOperationException();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<IMember> _members = new List<IMember>();
        
        public CompoundMember(Memory<byte> underlying): base(underlying) { }
        public CompoundMember(Memory<byte> underlying, MemberDef memberDef, int addrOffset): base(underlying, memberDef, addrOffset)
        {
            _members = new List<IMember>();
        }

        public override void Print(System.IO.TextWriter w, int indents)
        {
            w.WriteLine($"{Ind(indents)}{Type,-5} {Name}:");
            indents += 4;
            foreach (var memberInfo in Members)
            {
                memberInfo.Print(w, indents);
            }
        }
        
        //DynamicObject override
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            if (binder == null) throw new ArgumentNullException(nameof(binder));
            // Lets code that holds the member as dynamic read a child by its name. SingleOrDefault
            // throws if two children share that name. Returning false when none matches makes the
            // dynamic access fail.
            result = Members.SingleOrDefault(m => m.Name == binder.Name);
            return result != null;
        }
    }
}
