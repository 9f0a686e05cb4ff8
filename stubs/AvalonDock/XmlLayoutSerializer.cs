// Stand-in for AvalonDock's layout model and XmlLayoutSerializer. The stand-in DockingManager hosts one content
// and has no panes, so Serialize writes an empty layout; Deserialize reads a layout file (an AvalonDock one
// too) and raises LayoutSerializationCallback for each content in it that has a ContentId.
using System.IO;
using System.Xml.Linq;

namespace AvalonDock.Layout
{
    public class LayoutContent
    {
        public string ContentId { get; set; } = "";
    }
}

namespace AvalonDock.Layout.Serialization
{
    using AvalonDock.Layout;

    public class LayoutSerializationCallbackEventArgs(LayoutContent model) : EventArgs
    {
        public LayoutContent Model { get; } = model;
    }

    public class XmlLayoutSerializer
    {
        // The stand-in manager has no layout to read or fill, so it is not kept.
        public XmlLayoutSerializer(DockingManager manager) { }

        public event EventHandler<LayoutSerializationCallbackEventArgs>? LayoutSerializationCallback;

        public void Serialize(Stream stream) => new XDocument(new XElement("LayoutRoot")).Save(stream);

        public void Deserialize(string fileName)
        {
            foreach (var element in XDocument.Load(fileName).Descendants().Where(e => e.Attribute("ContentId") != null))
                LayoutSerializationCallback?.Invoke(this, new LayoutSerializationCallbackEventArgs(new LayoutContent { ContentId = element.Attribute("ContentId")!.Value }));
        }
    }
}
