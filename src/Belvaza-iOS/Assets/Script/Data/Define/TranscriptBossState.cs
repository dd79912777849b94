public enum TranscriptBossState
{
  kIdle,            // 부스터.

  kWaitLoading,     // 로딩.
  kReady,           // 로딩완료.
  kPlaying,	        // 진행중.
  kWarping,         // 보스방으로 이동.
  kBossAppear,      // 보스출현.
  kMonsterAppear,	  // 몬스터출현.
  kEnd,             // 종료.
}
