/*
 * Checks that a sink setting Cancel in ForwardAsAttachment makes Forward give null and drop its
 * new item. NewMeeting, left uncancelled, returns an item carrying the mail's body.
 */
using Redemption;
using Stubs;

public class EventTests
{
    class Sink : ISafeMailItemEvents
    {
        public object? Forwarded, Meeting;
        public void ForwardAsAttachment(object Forward, ref bool Cancel) => (Forwarded, Cancel) = (Forward, true);
        public void NewMeeting(object Item, ref bool Cancel) => Meeting = Item;
    }

    [Fact]
    public void A_sink_cancels_the_forward_and_lets_the_meeting_request_stay()
    {
        ISafeItems items = new StubItems();
        var mail = (StubItem)items.Add("IPM.Note");
        mail.Body = "agenda";
        var sink = new Sink();
        mail.ForwardAsAttachment += sink.ForwardAsAttachment;
        mail.NewMeeting += sink.NewMeeting;

        Assert.Null(mail.Forward());
        Assert.NotNull(sink.Forwarded);
        var meeting = mail.MeetingRequest();
        Assert.Same(sink.Meeting, meeting);
        Assert.Equal("agenda", meeting!.Body);
        // Only the mail and the meeting request remain, so the cancelled forward was removed from
        // the items.
        Assert.Same(mail, items.GetFirst());
        Assert.Same(meeting, items.GetNext());
        Assert.Null(items.GetNext());
    }
}
