/*
 * Status bar messages that mark the start and end of online mode. The start message carries the
 * online data, which must not be null, and reports fixed text with an active flag; the end message
 * reports no text and an inactive flag.
 */
using GarviZa.Modules.OnlineMode;
using GarviZa.Modules.StatusBar;

namespace GarviZa.Modules.LogicEditor.EventAggregatorMessages
{
    public class OnlineStartMessage : IHaveStatusBarData
    {
        private readonly IOnlineData _onlineData;

        public IOnlineData OnlineData =>
            _onlineData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Modules.OnlineMode.IOnlineData GarviZa.Modules.LogicEditor.EventAggregatorMessages.OnlineStartMessage::OnlineData()' is null.");

        public OnlineStartMessage(IOnlineData onlineData)
        {
            if (onlineData is null)
            {
                throw new System.ArgumentNullException(nameof(onlineData), "[NullGuard] onlineData is null.");
            }

            _onlineData = onlineData;
        }

        public string Text => "Online mode started" ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String GarviZa.Modules.LogicEditor.EventAggregatorMessages.OnlineStartMessage::Text()' is null.");
        /// <summary>
        /// True for every start message, whatever the online data holds.
        /// </summary>
        public bool SomethingActive => true;
    }

    public class OnlineEndMessage: IHaveStatusBarData
    {
        public string Text => null;
        public bool SomethingActive => false;
    }
}
