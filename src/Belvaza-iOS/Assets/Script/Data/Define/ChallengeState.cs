/// <summary>
/// Whether a challenge is still being played or has already come to end.
/// </summary>
public enum ChallengeState
{
	kPlaying,
	kEnd,
}
