/// <summary>
/// Summary:
/// 图鉴
/// Sent when 图鉴 page is opened.
/// Request:
/// C2S_Book_Hero_Info
/// Response:
/// S2C_Book_Hero_Info
/// </summary>
public class C2S_Book_Hero_Info
{
};

public class S2C_Book_Hero_Info
{
	public int result;
	public int[][] take_hero_ids;
	public int[][] take_pet_ids;
	public int[][] take_get_jewelry_hero_ids;
};

public class AssessmentData
{
	public int index_num;
	public string input_text;
	public string user_nickname;
};

public class HeroAssessmentData
{
	public int hero_id;
	public AssessmentData[] assessment_data;
	public double assessment_score;
	public int my_assessment_score;
};

/// <summary>
/// Summary:
/// Sent after heroId clicked.
/// Request:
/// C2S_Book_Hero_Assess_Data
/// Response:
/// S2C_Book_Hero_Assess_Data
/// </summary>
public class C2S_Book_Hero_Assess_Data
{
	public int hero_id;
};

public class S2C_Book_Hero_Assess_Data
{
	public int result;
	public HeroAssessmentData data;
	public bool is_input_score;
	public bool is_input_text;
};
