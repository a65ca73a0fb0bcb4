/// <summary>
/// Four level kinds; sectionManager copies its level's value into CurrentLevel and into the
/// completion details.
/// </summary>
public enum LevelType
{
	Training,
	Easy,
	Medium,
	Hard
}
