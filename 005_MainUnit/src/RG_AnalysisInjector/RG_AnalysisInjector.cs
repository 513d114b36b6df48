/*
 * Delegates for reporting a general exception, failure text, a task update and finished tasks.
 */
using System;

namespace RG_AnalysisInjector
{
    public delegate void NotifyGeneralFailureHandler(Exception exp);

    public delegate void TaskNotifyFailureEventHandler(string str);

    public delegate void TaskUpdateEventHandler(TaskEventArgs taskArgs);

    public delegate void TasksFinishedEventHandler();
}
