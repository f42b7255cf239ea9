/*
 * Checks CPrtpEventHandler against the stub engine: each test points a control's sink at Record,
 * hooks a handler to a new engine, raises every engine event through RaiseAll and inspects the
 * pairs gathered in m_fired, which the asserting tests clear first because the list is shared.
 */
using System.Collections.Generic;
using PrtpEngine;
using Xunit;

public unsafe class CPrtpEventHandlerTests
{
    /// <summary>
    /// Static because &amp;Record can only address a static method, which has no instance to hold
    /// the list.
    /// </summary>
    private static List<(int, int)> m_fired = new();

    private static void Record(int id, int value)
    {
        m_fired.Add((id, value));
    }

    private static void RaiseAll(MainEngine engine)
    {
        engine.RaiseStoryStarted();
        engine.RaiseTick(250);
        // Cast because the stub's PrtpError names no values, so the relayed value must come out as
        // 7.
        engine.RaiseException((PrtpError)7);
        engine.RaiseStateChanged(PrtpState.Playing);
        engine.RaiseStoryEnded();
    }

    [Fact]
    public void RelaysEachEngineEventToTheHost()
    {
        m_fired.Clear();
        CPrtpActiveXWnd wnd = new() { m_event = &Record };
        MainEngine engine = new();
        CPrtpEventHandler handler = new CPrtpEventHandler(engine, &wnd);
        RaiseAll(engine);
        // Pairs follow raise order: Tick carries its 250 milliseconds, the error its 7, and
        // Playing its enum value 1.
        Assert.Equal(new[] { (1, 0), (3, 250), (4, 7), (5, 1), (2, 0) }, m_fired);
    }

    [Fact]
    public void DisposeUnhooksFromTheEngine()
    {
        m_fired.Clear();
        CPrtpActiveXWnd wnd = new() { m_event = &Record };
        MainEngine engine = new();
        CPrtpEventHandler handler = new CPrtpEventHandler(engine, &wnd);
        handler.Dispose();
        // A second Dispose must not throw and must leave the engine unhooked.
        handler.Dispose();
        RaiseAll(engine);
        Assert.Empty(m_fired);
    }

    [Fact]
    public void WithNoSinkSetNothingIsFired()
    {
        CPrtpActiveXWnd wnd = new();
        MainEngine engine = new();
        CPrtpEventHandler handler = new CPrtpEventHandler(engine, &wnd);
        // With m_event left null this passes as long as no raise throws.
        RaiseAll(engine);
    }
}
