/*
 * Pairs an action type with a text a radio reports and the progress percentage tied to that text;
 * the COM and WiFi connections build lists of these in SetDetails. The constructor leaves
 * commandType at 0.
 */
using RPM2_Utilities;

namespace RPM2_RadioOperations
{
    public class RadioResponseCollection
    {
        public RadioResponseCollection(ActionType action, string radioResponseText,int radioOperationSequencePercentage)
        {
            this.CurrentAction = action;
            this.RadioResponseText = radioResponseText;
            this.RadioOperationSequencePercentage = radioOperationSequencePercentage;
        }
        public ActionType CurrentAction { get; set; }
        public string RadioResponseText { get; set; }
        public int RadioOperationSequencePercentage { get; set; }
        /// <summary>Request command type the text answers (Request.CommandType values); keep-alive texts are skipped.</summary>
        public int commandType { get; set; }
    }
}
