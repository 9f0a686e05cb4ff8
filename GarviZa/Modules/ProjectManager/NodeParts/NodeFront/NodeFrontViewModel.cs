/*
 * Exposes image URIs for each button position and Q connector of a node's front panel, taken from
 * a NodeFrontPanelConfiguration, and keeps a rendered bitmap of the whole panel. Whenever the
 * configuration raises PropertyChanged, the handler forwards the same property name, re-announces
 * HasDisplay when BtnPos5 changed, and renders the panel again. Rendering builds a fresh
 * NodeFrontView bound to this view model and stores the resulting image in AsRenderedImageSource.
 * Both constructors wire the handler and render once, so the bitmap exists before the first
 * change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using Protos.GarviZa;
using JetBrains.Annotations;
using GarviZa.Data;
using GarviZa.Properties;

namespace GarviZa.Modules.ProjectManager.NodeParts.NodeFront
{
    public class NodeFrontViewModel : ViewAware
    {
        /// <summary>
        /// Property names from this configuration are forwarded unchanged as this view model's
        /// notifications, so BtnPos1 to BtnPos5 and ConnectorQ1 to ConnectorQ4 only refresh their
        /// bindings because the names match on both sides.
        /// </summary>
        public NodeFrontPanelConfiguration NodeFrontPanel { get; }
            
        /// <summary>
        /// Unspecified, Position5Display and Cert map to null, so those positions produce no button
        /// image. A button value missing from this table throws KeyNotFoundException when its
        /// position is read.
        /// </summary>
        private readonly Dictionary<FrontPanelButton, string> _buttonTypes = new Dictionary<FrontPanelButton, string>
        {
            {FrontPanelButton.Unspecified, null},
            {FrontPanelButton.EStop, "E1.png"},
            {FrontPanelButton.EStopInd, "E2.png"},
            {FrontPanelButton.PbBlue, "P5.png"},
            {FrontPanelButton.PbRed, "P2.png"},
            {FrontPanelButton.PbGreen, "P4.png"},
            {FrontPanelButton.PbYellow, "P3.png"},
            {FrontPanelButton.PbBlack, "P7.png"},
            {FrontPanelButton.PbWhite, "P6.png"},
            {FrontPanelButton.Ks12, "K1-2.png"},
            {FrontPanelButton.Ks34, "K3-4.png"},
            {FrontPanelButton.Ks56, "K5-6.png"},
            {FrontPanelButton.Ks78, "K7-8.png"},
            {FrontPanelButton.Position5Display, null},
            {FrontPanelButton.Cert, null},
            {FrontPanelButton.Blinddeckel, "BD-1.png"},
            {FrontPanelButton.LargeEStop, "LargeEStop.png"},
            {FrontPanelButton.EStopBlock, "EStopBlock.png"},
            {FrontPanelButton.M12Female, "M12-front-1.png"},
            {FrontPanelButton.Switch, "KSS1-2.png"}
        };

        /// <summary>
        /// Pack URI root for images compiled into the GarviZa assembly; file names from the table
        /// and from GetQConnector are appended directly, so it has to end with a slash.
        /// </summary>
        private const string ResourceBaseName = "pack://application:,,,/GarviZa;component/Modules/ProjectManager/Project/NodeParts/NodeFront/Pictures/";

        /// <summary>
        /// The position's button is looked up in the table and passed to GetBtn, for example PbRed
        /// gives this root followed by "P2.png".
        /// </summary>
        public Uri BtnPos1 => GetBtn(_buttonTypes[NodeFrontPanel.BtnPos1]);

        public Uri BtnPos2 => GetBtn(_buttonTypes[NodeFrontPanel.BtnPos2]);

        public Uri BtnPos3 => GetBtn(_buttonTypes[NodeFrontPanel.BtnPos3]);

        public Uri BtnPos4 => GetBtn(_buttonTypes[NodeFrontPanel.BtnPos4]);

        public Uri BtnPos5 => GetBtn(_buttonTypes[NodeFrontPanel.BtnPos5]);

        /// <summary>
        /// Position 5 can hold a display instead of a button; in that case BtnPos5 yields no image,
        /// because the table maps Position5Display to null.
        /// </summary>
        public bool HasDisplay => NodeFrontPanel.BtnPos5 == FrontPanelButton.Position5Display;

        [CanBeNull] private Uri GetBtn(string png)
        {
            // A null file name gives a null Uri rather than an exception, so positions mapped to
            // null have no image source.
            return png == null ? null : new Uri($"{ResourceBaseName}{png}");
        }

        public Uri ConnectorQ1 => GetQConnector(@"Q1", NodeFrontPanel.ConnectorQ1);

        public Uri ConnectorQ2 => GetQConnector(@"Q2", NodeFrontPanel.ConnectorQ2);

        public Uri ConnectorQ3 => GetQConnector(@"Q3", NodeFrontPanel.ConnectorQ3);

        public Uri ConnectorQ4 => GetQConnector(@"Q4", NodeFrontPanel.ConnectorQ4);

        [CanBeNull]
        private Uri GetQConnector(string qPos, QConnector connector)
        {
            // The file name is the position name followed by the enum name, for example "Q1" and
            // value B give "Q1B.png".
            return connector == QConnector.Unspecified ? null : new Uri($"{ResourceBaseName}{qPos}{connector}.png");
        }


        private BitmapImage _asRenderedImageSource;
        /// <summary>
        /// Snapshot of the panel as drawn by NodeFrontView; the private setter raises a change only
        /// when Equals reports a different value.
        /// </summary>
        public BitmapImage AsRenderedImageSource
        {
            get => _asRenderedImageSource;
            private set
            {
                if (Equals(_asRenderedImageSource, value)) return;
                _asRenderedImageSource = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AsRenderedImageSource)));
            }
        }

        public NodeFrontViewModel([NotNull] NodeFrontPanelConfiguration nodeFrontPanel)
        {
            if (nodeFrontPanel == null) throw new ArgumentNullException(nameof(nodeFrontPanel));

            NodeFrontPanel = nodeFrontPanel;

            // Every configuration change renders a new bitmap, even for properties that do not
            // affect any image.
            NodeFrontPanel.PropertyChanged += (_, args) =>
            {
                NotifyOfPropertyChange(args.PropertyName);
                if ((args.PropertyName == nameof(NodeFrontPanelConfiguration.BtnPos5)))
                {
                    NotifyOfPropertyChange(() => HasDisplay);
                }
                
                RefreshBitmap();
            };

            // Initial render, so the image is available before the configuration changes.
            RefreshBitmap();
        }

        public NodeFrontViewModel()
        {
            // The parameterless constructor starts from a new default configuration and wires it
            // the same way as the other constructor.
            NodeFrontPanel = new NodeFrontPanelConfiguration();

            NodeFrontPanel.PropertyChanged += (_, args) =>
            {
                NotifyOfPropertyChange(args.PropertyName);
                if ((args.PropertyName == nameof(NodeFrontPanelConfiguration.BtnPos5)))
                {
                    NotifyOfPropertyChange(() => HasDisplay);
                }
                
                RefreshBitmap();
            };

            RefreshBitmap();
        }

        private void RefreshBitmap()
        {
            // A new view is created on each refresh with this view model as DataContext, so its
            // bindings read the current URIs; it is then handed to
            // ImageRender.RenderFrameworkElementToBitmapImage.
            var panel = new NodeFrontView
            {
                DataContext = this
            };

            AsRenderedImageSource = ImageRender.RenderFrameworkElementToBitmapImage(panel);
        }
    }
}
