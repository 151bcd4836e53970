// Stand-in for the game's record that ties a reward track to an event.
public class EventRewardTrackDbfRecord : DbfRecord
{
}
