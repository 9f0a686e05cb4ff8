/*
 * Shows a Schleusse block in the logic editor with a picture taken from packaged image resources,
 * starting on the default picture and going back to it when online mode stops.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Gemini.Framework.Dialogs;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.OnlineMode;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using Microsoft.Extensions.Logging;


namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    public class SchleusseViewModel : LogicBlockViewModel<Schleusse>
    {
        /// <summary>
        /// The {0} placeholder takes the picture name; DefaultUri and ErrorUri are built from it
        /// once, when the class is first used.
        /// </summary>
        private const string UriTemplate = "pack://application:,,,/GarviZa;component/Resources/Schleusse/{0}.png";
        private static readonly Uri DefaultUri = new(string.Format(UriTemplate, "1"));
        private static readonly Uri ErrorUri = new(string.Format(UriTemplate, "error"));

        private Uri _onlinePicture;
        public Uri OnlinePicture
        {
            get { return _onlinePicture; }
            set
            {
                if (_onlinePicture == value) return;
                _onlinePicture = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(OnlinePicture)));
            }
        }

        /// <summary>
        /// Names of online variables for this block, built from its SignalName; a SignalName of X
        /// gives var.X.cpu1_state and var.X.error.
        /// </summary>
        private string StateSignal => $"var.{Block.SignalName}.cpu1_state";
        private string ErrorSignal => $"var.{Block.SignalName}.error";

        public SchleusseViewModel([NotNull] Schleusse block) : base(block)
        {
            if (block is null) throw new ArgumentNullException(nameof(block));

            _onlinePicture = DefaultUri;
        }

        protected override void OnStopOnline()
        {
            OnlinePicture = DefaultUri;
        }
    }
}
