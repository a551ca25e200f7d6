using System.Collections.Generic;

namespace OmniaServer.DataLayer.Events
{
    /// <summary>
    /// What every version of an event offers: its status and its location.
    /// </summary>
    public interface IEvent
    {
        IEventStatus Status { get; }

        IEventLocation Location { get; }
    }

    /// <summary>
    /// The code of an event (or of the report on one), whatever the version calls it.
    /// </summary>
    public interface IEventCode
    {
        string Code { get; set; }
    }

    /// <summary>
    /// A collection of events of one version.
    /// </summary>
    public interface IEventCollection<T>
    {
        List<T> Events { get; }
    }

    /// <summary>
    /// Marks the status of an event.
    /// </summary>
    public interface IEventStatus
    {
    }

    /// <summary>
    /// Marks the location of an event.
    /// </summary>
    public interface IEventLocation
    {
    }

    /// <summary>
    /// Marks an event that carries missions.
    /// </summary>
    public interface IEventMissions
    {
    }

    /// <summary>
    /// Marks an event that carries incident attributes.
    /// </summary>
    public interface IEventSituation
    {
    }

    /// <summary>
    /// Marks an event that carries a planned stop time.
    /// </summary>
    public interface IEventPlanedStopTime
    {
    }
}
