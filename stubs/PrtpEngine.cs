// A stand-in for the engine, which can't be had here: what CPrtpEventHandler uses, and a Raise
// method per event so that a caller can play the engine.
using System;

namespace PrtpEngine;

public enum PrtpState { Stopped, Playing }

public enum PrtpError { }

public class PrtpEngineEventArgs : EventArgs
{
    public int ElapseMillisecond;
}

public class PrtpEngineErrorArgs : EventArgs
{
    public PrtpError PrtpError;
}

public class PrtpEngineStateArgs : EventArgs
{
    public PrtpState PrtpState;
}

public delegate void PrtpEngineEventHandler(object sender, PrtpEngineEventArgs e);

public delegate void PrtpEngineErrorEventHandler(object sender, PrtpEngineErrorArgs e);

public delegate void PrtpEngineStateChangedHandler(object sender, PrtpEngineStateArgs e);

public class MainEngine
{
    public event PrtpEngineEventHandler StoryStarted;
    public event PrtpEngineEventHandler StoryEnded;
    public event PrtpEngineEventHandler Tick;
    public event PrtpEngineErrorEventHandler Exception;
    public event PrtpEngineStateChangedHandler StateChanged;

    public void RaiseStoryStarted()
    {
        StoryStarted?.Invoke(this, new PrtpEngineEventArgs());
    }

    public void RaiseStoryEnded()
    {
        StoryEnded?.Invoke(this, new PrtpEngineEventArgs());
    }

    public void RaiseTick(int elapseMillisecond)
    {
        Tick?.Invoke(this, new PrtpEngineEventArgs { ElapseMillisecond = elapseMillisecond });
    }

    public void RaiseException(PrtpError error)
    {
        Exception?.Invoke(this, new PrtpEngineErrorArgs { PrtpError = error });
    }

    public void RaiseStateChanged(PrtpState state)
    {
        StateChanged?.Invoke(this, new PrtpEngineStateArgs { PrtpState = state });
    }
}
