unsafe static class PrtpActiveXModule
{
    // Hands the event to the sink that pEvent points at; with no sink set, as with no host
    // listening, nothing is fired.
    public static void FireEvent(delegate*<int, int, void>* pEvent, int id, int value)
    {
        if (*pEvent != null)
        {
            (*pEvent)(id, value);
        }
    }
}
