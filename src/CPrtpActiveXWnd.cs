// The control. There is no COM here: m_event is the host's event sink, a function pointer that
// the host sets and that PrtpActiveXModule.FireEvent calls.
unsafe struct CPrtpActiveXWnd
{
    public delegate*<int, int, void> m_event;
}
