/*
 * Thread base for flow work that makes the protected Synchronize call available publicly through
 * DoSynchronize.
 */
using Borland.Delphi;
using Borland.Vcl;

namespace FlowThread;

[TUnitName("FlowThread")]
public abstract class TFlowThread : TThread
{
    public void DoSynchronize(TThreadMethod Method)
    {
        Synchronize(Method);
    }

    public TFlowThread(bool CreateSuspended) : base(CreateSuspended)
    {
    }
}
