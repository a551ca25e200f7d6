/*
 * Shared enumerations and two interfaces: a logger with five severity methods, each taking an
 * optional exception, and an adapter exposing one event.
 */
using System;
using System.Diagnostics;
using System.Data.Common;

namespace Calrara.Server.Services
{
    public enum RowStyles : int { headerStyle = 0, evenRowStyle = 1, oddRowStyle = 2 };

    internal enum ESchedState : int { STATUS_NOTYET = 0, STATUS_TORUN = 1, STATUS_RUNNING = 2, STATUS_ENDED = 3 };

    /// <summary>
    /// Implicit numbering gives POLICE 1, BUS 2 and TRAMWAY 3; inserting a member shifts every
    /// later value.
    /// </summary>
    public enum EVehicleTypes : int { UNKNOWN = 0, POLICE, BUS, TRAMWAY, }

    /// <summary>
    /// Starts at 1, so DARK is 2 and SET_CLOCK is 10; no member equals 0.
    /// </summary>
    public enum EContrCommands : int { NORMAL = 1, DARK, FLASH, TIMEPLAN, TRAFFIC_SITUATION, FIXED_TIME, RESTART, SET_INPUT, FORCE_DETECTOR, SET_CLOCK, }

    #region Logger
    interface ILogger
    {
        void Debug(string what, Exception ex = null);
        void Info(string what, Exception ex = null);
        void Warning(string what, Exception ex = null);
        void Error(string what, Exception ex = null);
        void Fatal(string what, Exception ex = null);
    }
    #endregion

    #region IBaseListener
    public interface OmniaBaseAdapter
    {
        event EventHandler MessageComing;
    }
    #endregion

    #region Tracking targets
    internal enum TrackOn : byte
    {
        STATUS = 0,
        INVENTORY = 1
    }
    #endregion
}
