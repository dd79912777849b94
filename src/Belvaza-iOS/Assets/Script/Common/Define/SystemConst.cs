public static class SystemConst
{
	public const float ClickInterval = 0.3f;//터치할때 터치 인정 : 동시 터치 연타를 막는 용
	public const int ClickArea = 30;//터치할때 터치 인정 : 드래그인지 확인하는 픽셀 수
	public const float LoadingScreenDestroyDelay = 0.5f;
	public const float BlendTime = 0.2f;//오디오 볼륨 조절시간
	public const float AudioDistLimit = 3f;//오디오 플레이어?}(3D 오디오 전용}
	public const float PointingRayCastDist = 200f;
}
