/*
 * Contract for a named struct member with an address, total size, data type and expansion flag,
 * printable at a given indentation depth.
 */
using System.IO;
using ELROLIA.Common.Protos;

namespace Util.Structs.Dynamic
{
	public interface IMember
	{
		string      Name        { get; set; }
		int         Address     { get; set; }
		int         TotalSize   { get; set; }
		bool        IsExpanded  { get; set; }
		PgDsg.DataType Type     { get; set; }

		void        Print(TextWriter w, int indents);
	}
}
