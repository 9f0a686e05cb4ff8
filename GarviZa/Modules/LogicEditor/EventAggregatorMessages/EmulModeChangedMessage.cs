/*
 * Immutable status-bar message carrying a text and a flag for whether something is active. The
 * constructor rejects null text, so Text never throws once the object exists.
 */
using System;
using GarviZa.Modules.StatusBar;

namespace GarviZa.Modules.LogicEditor.EventAggregatorMessages
{
    public class EmulModeChangedMessage : IHaveStatusBarData
    {
        private readonly string _text;

        public EmulModeChangedMessage(string text, bool somethingActive)
        {
            if (text == null) throw new ArgumentNullException(nameof(text), "[NullGuard] text is null.");

            _text = text;
            SomethingActive = somethingActive;
        }

        public string Text => _text ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String GarviZa.Modules.LogicEditor.EventAggregatorMessages.EmulModeChangedMessage::Text()' is null.");
        /// <summary>
        /// Set only in the constructor and never changed afterwards.
        /// </summary>
        public bool SomethingActive { get; }
    }
}
