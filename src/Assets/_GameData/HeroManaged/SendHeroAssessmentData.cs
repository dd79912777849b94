/// <summary>
/// Summary:
/// Send my HeroAssessmentData input text
/// Sent after click 확인
/// Request:
/// C2S_Book_Hero_Assess_Text
/// Response:
/// S2C_Book_Hero_Assess_Text
/// </summary>
public class C2S_Book_Hero_Assess_Text
{
	public int hero_id;
	public string input_text;
};

public class S2C_Book_Hero_Assess_Text
{
	public bool result;
	public int hero_id;
	public AssessmentData take_assessment_data;
	public bool is_input_text;
};

/// <summary>
/// Summary:
/// Send my HeroAssessmentData score
/// Sent after click star
/// Request:
/// C2S_Book_Hero_Assess_Score
/// Response:
/// S2C_Book_Hero_Assess_Score
/// </summary>
public class C2S_Book_Hero_Assess_Score
{
	public int hero_id;
	public int assessment_score;
};

public class S2C_Book_Hero_Assess_Score
{
	public int result;
	public int hero_id;
	public double assessment_total_score;
	public int assessment_score;
	public bool is_input_score;
};
