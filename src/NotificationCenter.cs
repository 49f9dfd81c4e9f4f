/// <summary>
/// Passes typed notifications to handlers through one shared center, which stores each handler with
/// its type and on a post calls, in registration order, each one whose type matches.
/// </summary>
public enum NotificationType { OnFadeOutDone }

public class Notification(NotificationType type)
{
	public NotificationType type = type;
}

public class NotificationCenter
{
	public static NotificationCenter defaultCenter = new();
	List<(Action<Notification>, NotificationType)> listeners = new();

	public void addListener(Action<Notification> handler, NotificationType type) => listeners.Add((handler, type));
	public void removeListener(Action<Notification> handler, NotificationType type) => listeners.Remove((handler, type));

	public void postNotification(Notification note)
	{
		// Loops over a copy, so a handler can remove itself during a post.
		foreach (var (handler, type) in listeners.ToArray())
			if (type == note.type)
				handler(note);
	}
}
