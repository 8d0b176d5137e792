using UnityEngine;
using Xunit;

// The engine stand-in keeps global state: tests run one at a time, each on a cleared engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
    protected EngineTest()
    {
        Host.Reset();
    }
}
