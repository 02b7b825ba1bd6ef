using AddinExpress.MSO;

namespace Onlooker
{
    /// <summary>The add-in's items events, connected to the inbox at start-up.</summary>
    public class OutlookItemEventsClass1 : ADXOutlookItemsEvents
    {
        public OutlookItemEventsClass1(ADXAddinModule module)
            : base(module)
        {
        }
    }
}
