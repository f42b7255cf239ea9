/*
 * Relays events raised by a PrtpEngine.MainEngine to the window that m_pPrtpX points at, through
 * PrtpActiveXModule.FireEvent with a numeric code. The codes are 1 for story start, 2 for story
 * end, 3 for tick, 4 for exception and 5 for state change. The constructor subscribes every
 * handler, and Dispose() unsubscribes them.
 */
using System;
using PrtpEngine;

unsafe class CPrtpEventHandler : IDisposable
{
    private PrtpEngine.MainEngine m_prtpEngine;

    /// <summary>
    /// Not owned here. Every handler dereferences it, so it must stay valid until Dispose() has
    /// run.
    /// </summary>
    private CPrtpActiveXWnd* m_pPrtpX;

    public CPrtpEventHandler(PrtpEngine.MainEngine prtpEngine, CPrtpActiveXWnd* pPrtpX)
    {
        m_prtpEngine = prtpEngine;
        m_pPrtpX = pPrtpX;
        m_prtpEngine.StoryStarted += new PrtpEngine.PrtpEngineEventHandler(OnPrtpEngineStoryStart);
        m_prtpEngine.StoryEnded += new PrtpEngine.PrtpEngineEventHandler(OnPrtpEngineStoryEnded);
        m_prtpEngine.Tick += new PrtpEngine.PrtpEngineEventHandler(OnPrtpEngineTick);
        m_prtpEngine.Exception += new PrtpEngine.PrtpEngineErrorEventHandler(OnPrtpEngineException);
        m_prtpEngine.StateChanged += new PrtpEngine.PrtpEngineStateChangedHandler(OnPrtpEngineStateChanged);
    }

    void ReleaseMember()
    {
        // A fresh delegate instance still removes the earlier subscription, because delegate
        // equality compares target and method.
        m_prtpEngine.StoryStarted -= new PrtpEngine.PrtpEngineEventHandler(OnPrtpEngineStoryStart);
        m_prtpEngine.StoryEnded -= new PrtpEngine.PrtpEngineEventHandler(OnPrtpEngineStoryEnded);
        m_prtpEngine.Tick -= new PrtpEngine.PrtpEngineEventHandler(OnPrtpEngineTick);
        m_prtpEngine.Exception -= new PrtpEngine.PrtpEngineErrorEventHandler(OnPrtpEngineException);
        m_prtpEngine.StateChanged -= new PrtpEngine.PrtpEngineStateChangedHandler(OnPrtpEngineStateChanged);
    }

    public void OnPrtpEngineStoryStart(object sender, PrtpEngine.PrtpEngineEventArgs e)
    {
        PrtpActiveXModule.FireEvent(&m_pPrtpX->m_event, 1, 0);
    }

    public void OnPrtpEngineStoryEnded(object sender, PrtpEngine.PrtpEngineEventArgs e)
    {
        PrtpActiveXModule.FireEvent(&m_pPrtpX->m_event, 2, 0);
    }

    public void OnPrtpEngineTick(object sender, PrtpEngine.PrtpEngineEventArgs e)
    {
        // The tick carries the elapsed milliseconds as its value, while the story start and end
        // events pass 0.
        PrtpActiveXModule.FireEvent(&m_pPrtpX->m_event, 3, e.ElapseMillisecond);
    }

    public void OnPrtpEngineException(object sender, PrtpEngine.PrtpEngineErrorArgs e)
    {
        // The error enum is cast to int, because FireEvent takes an integer value.
        PrtpActiveXModule.FireEvent(&m_pPrtpX->m_event, 4, (int)e.PrtpError);
    }

    public void OnPrtpEngineStateChanged(object sender, PrtpEngine.PrtpEngineStateArgs e)
    {
        PrtpActiveXModule.FireEvent(&m_pPrtpX->m_event, 5, (int)e.PrtpState);
    }

    protected virtual void Dispose(bool disposing)
    {
        // When disposing is false, the engine keeps its subscriptions to this object.
        if (disposing)
        {
            ReleaseMember();
        }
    }

    #region IDisposable Members

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
