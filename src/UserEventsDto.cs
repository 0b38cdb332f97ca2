/*
 * JSON shapes for the event feed: a list of events, each with a kind string.
 */
using System.Collections.Generic;

namespace Lorvinix.UserEvents.Contracts.Json
{
    public sealed class UserEventsDto
    {
        public IReadOnlyList<UserEventDto> Events { get; set; }
    }

    public sealed class UserEventDto
    {
        public string Kind { get; set; }
    }
}
