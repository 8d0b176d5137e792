/*
 * Checks that a clone follows its source actor: it takes on the source's asset and path, drops the
 * asset when the source is destroyed, refuses itself or another clone as source, and moves to a
 * new actor added to the source's object. Each test starts on a cleared engine with a dancer actor
 * and a clone pointed at it.
 */
using EVDELIA;
using UnityEngine;
using Xunit;

public class ActorCloneTests : EngineTest
{
    EvdeliaAsset dancer = new EvdeliaAsset("hvrdata/dancer");
    EvdeliaActor source;
    EvdeliaActorClone clone;

    public ActorCloneTests()
    {
        source = new GameObject("Actor").AddComponent<EvdeliaActor>();
        source.SetAsset(dancer);
        clone = new GameObject("Clone").AddComponent<EvdeliaActorClone>();
        clone.SetSourceEvdeliaActor(source);
    }

    [Fact]
    public void CloneMirrorsTheSourceAssetAndLetsGoWhenTheSourceIsDestroyed()
    {
        Assert.Same(dancer, clone.GetAsset());

        EvdeliaAsset runner = new EvdeliaAsset("hvrdata/runner");
        source.SetAsset(runner);
        // A frame step runs before the check, which gives the clone an Update in which to notice
        // the change.
        Host.Step(0.02f);
        Assert.Same(runner, clone.GetAsset());

        Object.Destroy(source);
        // No step comes first here: the stub sends OnDestroy inside Destroy, so the clone must let
        // go within that call.
        Assert.Null(clone.GetAsset());
    }

    [Fact]
    public void CloneRefusesItselfAndOtherClones()
    {
        clone.SetSourceEvdeliaActor(clone);
        clone.SetSourceEvdeliaActor(new GameObject("Clone 2").AddComponent<EvdeliaActorClone>());

        Assert.Same(source, clone.GetSourceEvdeliaActor());
        Assert.Same(dancer, clone.GetAsset());
    }

    [Fact]
    public void CloneFindsANewActorOnTheSourceObject()
    {
        Object.Destroy(source);
        // The destroyed component still holds its gameObject, so the replacement goes onto the
        // same object the clone watched.
        EvdeliaActor replacement = source.gameObject.AddComponent<EvdeliaActor>();
        EvdeliaAsset runner = new EvdeliaAsset("hvrdata/runner");
        replacement.SetAsset(runner);

        Host.Step(0.02f);

        Assert.Same(replacement, clone.GetSourceEvdeliaActor());
        Assert.Same(runner, clone.GetAsset());
    }

    [Fact]
    public void PathToDataIsTheSourcePathOrEmptyWithoutSource()
    {
        Assert.Equal("hvrdata/dancer", clone.GetPathToData());

        clone.SetSourceEvdeliaActor(null);

        Assert.Equal(string.Empty, clone.GetPathToData());
    }
}
