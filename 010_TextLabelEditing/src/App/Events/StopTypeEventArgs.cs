/*
 * Event data holding one ScheduleActionStopType, assigned at construction and readable or
 * replaceable afterwards.
 */
using System;
using System.Windows.Forms;
using WebCamMonitor;

namespace App.Events
{
    sealed class StopTypeEventArgs : EventArgs
    {
        ScheduleActionStopType stopType;
        internal StopTypeEventArgs(global::WebCamMonitor.ScheduleActionStopType e)
        {
            // Construction goes through SetStopType, so that method is the field's only writer.
            SetStopType(e);
        }

        internal global::WebCamMonitor.ScheduleActionStopType GetStopType()
        {
            return stopType;
        }

        internal void SetStopType(global::WebCamMonitor.ScheduleActionStopType e)
        {
            stopType = e;
        }
    }

}
