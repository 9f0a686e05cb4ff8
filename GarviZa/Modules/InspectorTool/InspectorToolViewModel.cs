/*
 * Hosts one InspectorViewModel in a tool pane placed on the right at 350 units wide, titled from a
 * localized resource. Every Inspect overload and Clear pass straight through to that held
 * inspector. ReadOnlyOverride reads and writes the inspector's ReadOnly flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Gemini.Framework.Inspector;
using Gemini.Framework.Tools;
using GarviZa.Properties;
using Util.Inspection;

namespace GarviZa.Modules.InspectorTool
{
    public class InspectorToolViewModel : Tool, IInspectorTool
    {
        private readonly InspectorViewModel _inspector = new InspectorViewModel();
        
        public override PaneLocation PreferredLocation
        {
            get { return PaneLocation.Right; }
        }

        public override double PreferredWidth
        {
            get { return 350; }
        }

        public InspectorViewModel Inspector
        {
            get { return _inspector; }
        }

        public bool ReadOnlyOverride
        {
            get { return Inspector.ReadOnly; }
            set
            {
                // Skips the write and the change notification when the flag already matches, so
                // bindings are not told about a change that did not happen.
                if (ReadOnlyOverride == value)
                    return;

                Inspector.ReadOnly = value;
                NotifyOfPropertyChange(() => ReadOnlyOverride);
            }
        }

        public InspectorToolViewModel()
        {
            DisplayName = Resources.Inspector;
        }

        public void Clear()
        {
            Inspector.ClearInspectors();
        }

        public void Inspect(object obj)
        {
            Inspector.Inspect(obj);
        }

        public void Inspect(IInspectable inspectable)
        {
            Inspector.Inspect(inspectable);
        }

        public void Inspect(IEnumerable<IInspectorMember> inspectors)
        {
            // Null sequences are rejected here, before they reach the inspector.
            if (inspectors == null)
                throw new ArgumentNullException("inspectors");

            Inspector.Inspect(inspectors);
        }

        public void Inspect(IEnumerable<IEditor> editors)
        {
            if (editors == null)
                throw new ArgumentNullException("editors");

            // The named argument binds the editors to the inspector overload whose parameter is
            // named inspectors.
            Inspector.Inspect(inspectors: editors);
        }
    }
}
