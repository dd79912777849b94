/*
 * Plays the intro prologue as a sequence of PrologueTable rows and shows resource download
 * progress on top of it. Show clears text and scenes and starts at ID 1. Play reads the row for
 * _curID and runs its action, then NextPlayWait waits NextPlayTime seconds before moving to the
 * next ID. A missing row sets _loopPlay and starts again from ID 1, so the sequence repeats.
 * Update mirrors ResourceManager's download counters while the download panel is active.
 */
using UnityEngine;
using System.Collections;

public class PrologueUI : MonoBehaviour
{
    public static PrologueUI Instance;

    public GameObject _downloadPanelObj;
    public UILabel _label_TotalProgress;
    public UILabel _label_CurFileProgress;
    public UISprite _sprite_CurProgress;
    public UILabel _staticLabel_DownloadTip;

    /// <summary>
    /// 시나리오 장면을 위한 진행중이었던 장소
    /// </summary>
    public GameObject[] _sceneList;

    /// <summary>
    /// 현재 진행중인 장소(장면)
    /// </summary>
    private GameObject _curPlayScene;

    /// <summary>
    /// 시나리오 텍스트 배열
    /// </summary>
    public UILabel[] _labels;

    /// <summary>
    /// 현재 진행중인 플롯 정보
    /// </summary>
    private PrologueTableData _curData;

    /// <summary>
    /// 현재 플롯 ID
    /// </summary>
    private int _curID;

    /// <summary>
    /// 인트로 시나리오 반복 재생
    /// </summary>
    private bool _loopPlay = false;
    public bool LoopPlay
    {
        get { return _loopPlay; }
    }

    public GameObject _skipButton;

    private void Awake()
    {
        // Each Awake overwrites Instance, and the UI starts hidden until Show.
        Instance = this;

        gameObject.SetActive(false);
    }

    private void Start()
    {
        _staticLabel_DownloadTip.text = InGameSystemMessage.GetPropertyFromLanguage("_staticLabel_DownloadTip");
    }

    private void Update()
    {
        if(_downloadPanelObj.activeInHierarchy == true)    
        {
            _label_CurFileProgress.text = string.Format(InGameSystemMessage.GetPropertyFromLanguage("Label_DownloadCurrentFileProgress"), (int)(ResourceManager.Instance._downloadProgress * 100.0f));
            // The current file number shown is _downloadCount plus 1; with _downloadCount 2 and
            // _downloadEndCount 5, the arguments are 3 and 5.
            _label_TotalProgress.text = string.Format(InGameSystemMessage.GetPropertyFromLanguage("Label_DownloadTotalProgress"), ResourceManager.Instance._downloadCount + 1, ResourceManager.Instance._downloadEndCount);
            _sprite_CurProgress.fillAmount = ResourceManager.Instance._downloadProgress;
        }
    }

    public void Show()
    {
        _skipButton.SetActive(false);
        gameObject.SetActive(true);

        TextClear();
        SceneOff();

        _curID = 1;
        Play();
    }

    /// <summary>
    /// 연출 컨텐츠 재생
    /// </summary>
    private void Play()
    {
        _curData = PrologueTable.GetProperty(_curID);

        // A missing row ends one pass of the sequence.
        if (_curData != null)
        {
            switch (_curData.ActionType)
            {
                case PrologueActionTypeEnum.kTextClear:
                    TextClear();
                    break;
                case PrologueActionTypeEnum.kScenePlay:
                    ScenePlay();
                    break;
                case PrologueActionTypeEnum.kSceneOff:
                    SceneOff();
                    break;
                case PrologueActionTypeEnum.kText:
                    Text();
                    break;
                case PrologueActionTypeEnum.kPlaySound:
                    PlaySound();
                    break;
                default:
                    break;
            }

            StartCoroutine("NextPlayWait");
        }
        else
        {
            _loopPlay = true;

            _curID = 1;
            Play();
        }
    }

    /// <summary>
    /// 다음 시나리오 재생
    /// </summary>
    private void NextPlay()
    {
        _curID += 1;
        Play();
    }

    private IEnumerator NextPlayWait()
    {
        // NextPlayTime is read from the row that is current when the coroutine starts, before its
        // first yield.
        if(_curData != null)
            yield return new WaitForSeconds(_curData.NextPlayTime);

        NextPlay();
    }

    /// <summary>
    /// 모든 글자 가림막
    /// </summary>
    private void TextClear()
    {
        for (int i = 0; i < _labels.Length; ++i)
        {
            _labels[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 장소와 장면 재생
    /// </summary>
    private void ScenePlay()
    {
        SceneOff();

        if (_curData != null)
        {
            // Every scene object whose name equals the row's Text is activated, and the last match
            // becomes _curPlayScene for the next SceneOff.
            for (int i = 0; i < _sceneList.Length; ++i)
            {
                if (_sceneList[i].name.Equals(_curData.Text))
                {
                    _curPlayScene = _sceneList[i];
                    _curPlayScene.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// 장소 끄기
    /// </summary>
    private void SceneOff()
    {
        if (_curPlayScene != null)
        {
            _curPlayScene.SetActive(false);
        }
    }

    /// <summary>
    /// 텍스트 출력
    /// </summary>
    private void Text()
    {
        // Position picks the label and is bounds-checked, so an out-of-range row shows nothing.
        if (_curData != null && _curData.Position >= 0 && _curData.Position < _labels.Length)
        {
            _labels[_curData.Position].text = _curData.Text;
            // Starts at 0.01 and fades to 1 over 0.5 seconds through the TweenAlpha below.
            _labels[_curData.Position].alpha = 0.01f;
            _labels[_curData.Position].gameObject.SetActive(true);

            //나타나는 Tween효과 
            TweenAlpha tween = UITweener.Begin<TweenAlpha>(_labels[_curData.Position].gameObject, 0.5f);
            tween.from = 0.01f;
            tween.to = 1f;

            //DurationTime이 있으면 그 시간이 지난 뒤 텍스트를 숨김 
            if (_curData.DurationTime > 0)
            {
                StartCoroutine(HideText(_labels[_curData.Position].gameObject));
            }
        }
    }

    /// <summary>
    /// 사운드 출력
    /// </summary>
    private void PlaySound()
    {
        if (_curData != null && SoundManager.Instance)
        {
            // The row's Text is used as the music name.
            SoundManager.Instance.PlayMusic(_curData.Text);
        }
    }

    private IEnumerator HideText(GameObject obj)
    {
        // DurationTime comes from the row that is current when HideText starts, since the
        // coroutine reads it before its first yield.
        if(_curData != null)
            yield return new WaitForSeconds(_curData.DurationTime);
        obj.SetActive(false);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ShowDownloadUI()
    {
        _downloadPanelObj.SetActive(true);
    }

    public void HideDownloadUI()
    {
        _downloadPanelObj.SetActive(false);
    }

    public void ShowStartPanel()
    {
        // Acts only the first time, swapping the download panel for the skip button; later calls
        // do nothing while the button is active.
        if (_skipButton.activeInHierarchy == false)
        {
            _skipButton.SetActive(true);
            _downloadPanelObj.SetActive(false);
        }
    }

    public void OnStartClick()
    {
        // Nothing in this class sets _loopPlay back to false, including Show.
        _loopPlay = true;
    }
}
