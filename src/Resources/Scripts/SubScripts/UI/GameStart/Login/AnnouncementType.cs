/// <summary>
/// Kinds of announcement board; kAnnouncement, with value 0, is the only one.
/// </summary>
public enum AnnouncementType
{
	kAnnouncement = 0,
}
