/*
 * Disposing-state object: keeps the given frame broadcaster and reports Disposing as its state.
 */
using FrameBroadcaster;

namespace Broadcast.Disposing {
internal sealed class DisposingBroadcaster : BroadcasterStateBase {
public DisposingBroadcaster(IFrameBroadcaster o)
{
base.Broadcaster = o;
}
public override BroadcasterState State() {
return BroadcasterState.Disposing;
}
     }
}
