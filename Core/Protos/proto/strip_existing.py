#!/usr/bin/env python3
"""Drop from protoc's C# output the top-level types that already exist in Core/Protos or
Core/ELROLIA.Common/Protos.
usage: strip_existing.py <generated-dir>"""
import re, sys, os
STRIP = {
  'Blocks.cs': ['BlocksReflection','InputBase_DTO','InputBlock_DTO','SynchronizedInput_DTO','SelectorSwitch_DTO',
                'RelaySwitchingOperations','MemoryColor','BooleanFunctionType','CommentBlockTextSize'],
  'AppDiagnostic.cs': ['AppDiagnosticReflection','AppDiagnosticReport_DTO'],
  'ProjectDto.cs': ['CanBaudRate'],
  'Io.cs': ['IoSignalType','PinConfigurationMode'],
  'NodeDto.cs': ['NodeHardwareType','FrontPanelButton','QConnector'],
  'UtilTypes.cs': ['TimeDisplayUnitDto'],
  'GarvizaApp.cs': ['GarviZaLanguage','GarviZaThemeKey'],
  'dsg004/PgDsg.cs': ['PgDsgReflection','MemberDef','DsgOutput','DataType'],
  'dsg010/PgDsg.cs': ['PgDsgReflection','Compound','CynotoCmd','Const','DataType','LogLevel'],
  'RadioProtoPkt.cs': ['CrcData','ProtoRadioPacketFlags'],
  'C3Result.cs': ['CPUInfo','IOFuncBlock','LogLevel'],
  'CompilerResult.cs': ['VariableDef','OutputC2'],
}
def strip(path, names):
    lines = open(path).read().split('\n')
    out, i, removed = [], 0, []
    pat = re.compile(r'^  public (?:sealed partial class|static partial class|enum) (\w+)\b')
    while i < len(lines):
        m = pat.match(lines[i])
        if m and m.group(1) in names:
            # drop preceding doc comments / attributes already copied
            while out and (out[-1].startswith('  ///') or out[-1].startswith('  [')):
                out.pop()
            j = i
            while lines[j] != '  }':
                j += 1
            removed.append(m.group(1)); i = j + 1
            if i < len(lines) and lines[i].strip() == '': i += 1
            continue
        out.append(lines[i]); i += 1
    open(path, 'w').write('\n'.join(out))
    missing = set(names) - set(removed)
    print(f"{os.path.basename(path)}: stripped {len(removed)} {sorted(removed)}" + (f"  NOT FOUND {sorted(missing)}" if missing else ''))
gen = sys.argv[1]
for f, names in STRIP.items():
    p = os.path.join(gen, f)
    if os.path.exists(p): strip(p, names)
