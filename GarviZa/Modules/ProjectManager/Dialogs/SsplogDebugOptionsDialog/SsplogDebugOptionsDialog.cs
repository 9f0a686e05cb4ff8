/*
 * Builds a dialog with two property inspectors and a single OK button. One inspector shows the
 * given document's Parameters object, and the other shows a new EtcCompileOptions that callers can
 * read through the EtcCompileOptions property. The constructor sets every backing field before
 * using the property getters, because each getter throws InvalidOperationException while its field
 * is null.
 */
using System;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Inspector;
using Util.c1;

namespace GarviZa.Modules.ProjectManager.Dialogs.SsplogDebugOptionsDialog
{
    public class SsplogDebugOptionsDialog : DialogBase
    {
        private readonly SsplogV06_Doc _v06Doc;
        private readonly EtcCompileOptions _etcCompileOptions;
        public EtcCompileOptions EtcCompileOptions => _etcCompileOptions ?? throw new InvalidOperationException();
        private readonly InspectorViewModel _paramsInspector;
        private readonly InspectorViewModel _etcCompileOptionsInspector;

        public InspectorViewModel ParamsInspector => _paramsInspector ?? throw new InvalidOperationException();

        public InspectorViewModel EtcCompileOptionsInspector =>
            _etcCompileOptionsInspector ?? throw new InvalidOperationException();

        public SsplogDebugOptionsDialog(SsplogV06_Doc v06Doc)
        {
            // The check runs before any field is set, so a null document fails fast and no
            // inspector is created.
            if (v06Doc == null) throw new ArgumentNullException(nameof(v06Doc));
            _etcCompileOptions = new EtcCompileOptions();
            _paramsInspector = new InspectorViewModel();
            _etcCompileOptionsInspector = new InspectorViewModel();
            _v06Doc = v06Doc;

            // This uses the property getters, so it must come after the assignments above or the
            // getters would throw.
            ParamsInspector.Inspect(_v06Doc.Parameters);
            EtcCompileOptionsInspector.Inspect(EtcCompileOptions);
            BottomButtons.Add(new OkButton());
        }
    }
}
