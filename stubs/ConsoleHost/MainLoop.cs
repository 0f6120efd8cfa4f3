// The phone's UI thread: one loop runs queued work in order; other threads post to it.
using System.Collections.Concurrent;

namespace ConsoleHost;

public class MainLoop : SynchronizationContext
{
    readonly BlockingCollection<Action> queue = new();
    Thread? thread;
    bool stopped;

    public bool IsCurrentThread => Thread.CurrentThread == thread;

    public void Post(Action action) => queue.Add(action);

    public override void Post(SendOrPostCallback d, object? state) => queue.Add(() => d(state));

    public void Stop() => stopped = true;

    /// <summary>
    /// Runs work on this thread until Stop; onIdle runs each time no work has come for idleTime.
    /// </summary>
    public void Run(TimeSpan idleTime, Action onIdle)
    {
        thread = Thread.CurrentThread;
        SetSynchronizationContext(this);
        while (!stopped)
        {
            if (queue.TryTake(out var action, idleTime))
                action();
            else
                onIdle();
        }
    }
}
