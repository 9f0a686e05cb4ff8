/*
 * Describes a named member of a dynamic structure by address, total size, data type and expanded
 * state, and prints itself to a writer at a given indent depth.
 */
using System;
using System.IO;
using Util;

namespace Serial.Data.Structs.Dynamic
{
   public interface IMember
   {
      string Name { get; set; }
      int Address { get; set; }
      int TotalSize { get; set; }
      bool IsExpanded { get; set; }
      Protos.Dsg.DataType Type { get; set; }

      void Print(TextWriter w, int indents);
   }
}
