/*
 * Turns a raw fatal error record into readable text by looking its code up in the DSG output. It
 * first searches the error definitions, which supply the name, doc, reason, prefix, CPU and
 * argument labels. Failing that, it searches the items of the enum named ERROR, which supply only
 * a name. All work happens once in the constructor, and the properties are read-only afterwards.
 */
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Protos.PgDsg;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.IO.Flashing;

public class NiceFatalErrorInfo
{
    public string? ErrorName { get;  }
    public string? CPU { get; }
    public string? ErrorFullName  { get;  }
    public string? ErrorDoc { get;  }
    public string? ErrorReason { get; }
    public string? ErrorPrefix { get; }
    public uint ErrorCode  {  get; }
    public List<string> Args { get; } = new();

    public NiceFatalErrorInfo(DsgOutput dsg, FatalErrorInfo fatalError)
    {
        {
            // Only the low 16 bits of the error are kept; code 0 returns early with empty texts
            // and ErrorName left null.
            var code = (ushort)fatalError.error;
            ErrorCode = code;

            if (code == 0)
            {
                ErrorFullName = "No error";
                ErrorDoc = "";
                ErrorReason = "";
                ErrorPrefix = "";
                CPU = "";
                return;
            }

            var errorDef = dsg.ErrorDefs.FirstOrDefault(ed =>
                ed.FullEcode == code);

            if (errorDef != null)
            {
                var fullPrefix = errorDef.Prefix;

                // The prefix must be at least four characters or Substring throws; for prefix
                // ABCDXY and name FOO, CPU becomes ABCD and ErrorFullName becomes XY_FOO.
                var pdSub = fullPrefix.Substring(
                    4,
                    fullPrefix.Length - 4);

                ErrorFullName =
                    $"{pdSub}_{errorDef.Name}";

                ErrorName = errorDef.Name;
                ErrorDoc = errorDef.Doc;
                ErrorReason = errorDef.Reason;

                ErrorPrefix = errorDef.Prefix;
                CPU = ErrorPrefix.Substring(0, 4);

                var argIndex = 0;
                // Arguments are labelled by position from the definition's Args; with one label
                // addr and args 5 and 7, the list is "addr: 5" then "Arg1: 7".
                foreach (var i in fatalError.args)
                {
                    if (errorDef.Args.Count > argIndex)
                    {
                        Args.Add($"{errorDef.Args[argIndex]}: {i}");
                    }
                    else
                    {
                        Args.Add($"Arg{argIndex}: {i}");
                    }
                    argIndex++;
                }
            }
            else
            {
                var enm = dsg.Enums.FirstOrDefault(e => e.Name == "ERROR");
                if (enm != null)
                {
                    var item = enm.Items.FirstOrDefault(i => i.Value == code);
                    ErrorName = item?.Name;
                }
            }

            // For code 42 with no match in either lookup this gives "Unknown error 0x002A".
            if (ErrorName is null)
            {
                ErrorName = $"Unknown error 0x{code:X4}";
            }
        }
    }
}
