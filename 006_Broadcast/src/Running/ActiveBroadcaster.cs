/*
 * Broadcasting state: frames pass straight to the wrapped frame broadcaster, while stop, start and
 * dispose each request a move to a stopped, already-broadcasting or disposing state object
 * wrapping the same broadcaster.
 */
using FrameBroadcaster;
using System.Drawing;
using Broadcast.AlreadyBroadcasting;
using Broadcast.Disposing;
using Broadcast.Stopped;

namespace Broadcast.Running {
internal sealed class ActiveBroadcaster : BroadcasterStateBase {
public ActiveBroadcaster(IFrameBroadcaster o)
{
base.Broadcaster = o;
}
public override BroadcasterState State() {
return BroadcasterState.Broadcasting;
}
public override void StopBroadcasting() {
 ChangeState(new StateTransition(new StoppedBroadcaster(base.Broadcaster)));
base.Broadcaster.StopBroadcasting();
}
public override void StartBroadcasting() {
 ChangeState(new StateTransition(new AlreadyBroadcastingState(base.Broadcaster)));
}
public override void BroadcastFrame(Image o) {
base.Broadcaster.BroadcastFrame(o);
}
public override void Dispose() {
 // The move to the disposing state is requested first, then the wrapped broadcaster is disposed
 // and this reference cleared.
 ChangeState(new StateTransition(new DisposingBroadcaster(base.Broadcaster)));
base.Broadcaster.Dispose();
base.Broadcaster = null;
}
}
}
