public enum TrialClearResult
{
    kTrialClearSuccess = 0,
    kTrialClearFail = 1,
    kTrialClearMax = 4          // 클리어 최대횟수 초과.
}
