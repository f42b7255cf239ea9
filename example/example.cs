#:project ../src/PrtpActiveX.csproj
#:property AllowUnsafeBlocks=true
// Plays the control's host: its sink prints each event the handler relays from the engine.
using PrtpEngine;

unsafe
{
    CPrtpActiveXWnd wnd;
    wnd.m_event = &Print;
    MainEngine engine = new MainEngine();
    CPrtpEventHandler handler = new CPrtpEventHandler(engine, &wnd);
    engine.RaiseStateChanged(PrtpState.Playing);
    engine.RaiseStoryStarted();
    foreach (string arg in args)
    {
        engine.RaiseTick(int.Parse(arg));
    }
    engine.RaiseStoryEnded();
    engine.RaiseStateChanged(PrtpState.Stopped);
    handler.Dispose();
    // Unhooked: this tick must print nothing.
    engine.RaiseTick(1);

    static void Print(int id, int value)
    {
        Console.WriteLine($"event {id} {value}");
    }
}
