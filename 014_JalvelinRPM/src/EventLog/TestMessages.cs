namespace TestMessages
{
    // Category and event ids of the message table (EventLogMessage.dll, not in the repo); the
    // numbers are not known and are numbered in order here.
    public enum Category
    {
        UI_CATEGORY = 1,
        TEST_RESULTS_EVT_CAT = 2,
    }

    public enum EventMessageIds
    {
        INFORMATION = 1,
        REQUEST_COMPLETE = 2,
    }
}
