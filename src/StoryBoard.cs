/*
 * Steps through dialogue tables one row per click and decides where each story leads when it ends.
 * TurnOnStory shows the matching panel, pauses PlayManager, records _CurrentStory and then calls
 * OnClickStory to show the first row at once. Each later click shows the next row's _Contents_KOR
 * text until the table runs out. Stage01 then hands over to the tutorial, Stage02 and the tutorial
 * unpause the game, and GameOver opens the game-over box while the game stays paused. TurnOffStory
 * jumps to the same endings without showing the remaining rows.
 */
using UnityEngine;
using Google2u;
using UnityEngine.UI;

public class StoryBoard : MonoBehaviour
{
    public enum eStory
    {
        Tutorial, Stage01, Stage02, GameOver
    }

    public Story_Tutorial _tbStory_Tutorial;
    public Story_Stage_01 _tbStory_Stage_01;
    public Story_Stage_02 _tbStory_Stage_02;
    public Story_GameOver _tbStory_GameOver;

    public Sprite[] _TutorialSprite;

    public Text _StoryText;

    public Text _TutorialText;

    // Game Over
    public GameObject _GameOverBox;
    public Text _GameOverValueText;
    public GameObject _GameOverInBox;
    public GameObject _GameOverGoToTitle;

    // Help
    public GameObject _Tutorial;
    public Image _TutorialImage;

    /// <summary>
    /// Next row to show for _CurrentStory; it is reset to 0 whenever a story starts or ends.
    /// </summary>
    private int _StoryIndex;
    private eStory _CurrentStory;

    public void OnClickTutorial()
    {
        TurnOnStory(eStory.Tutorial);
    }

    public void TurnOnStory(eStory story)
    {
        if (story == eStory.Stage01)
        {
            this.gameObject.SetActive(true);
        }
        else if (story == eStory.Stage02)
        {
            this.gameObject.SetActive(true);
        }
        else if (story == eStory.Tutorial)
        {
            // The tutorial uses its own _Tutorial panel and not this object, so it can run after
            // Stage01 has hidden this object.
            _Tutorial.SetActive(true);
        }
        else if (story == eStory.GameOver)
        {
            this.gameObject.SetActive(true);
        }

        _StoryIndex = 0;
        Singleton<PlayManager>.Instance.Pause();
        // _CurrentStory must be set before OnClickStory runs, because that call picks the table by
        // it; a table with no rows ends its story at once.
        _CurrentStory = story;
        OnClickStory();
    }

    public void TurnOffStory()
    {
        _StoryIndex = 0;

        if (_CurrentStory == eStory.Stage01)
        {
            this.gameObject.SetActive(false);
            TurnOnStory(eStory.Tutorial);
        }
        else if (_CurrentStory == eStory.Stage02)
        {
            this.gameObject.SetActive(false);
            Singleton<PlayManager>.Instance.Unpause();
        }
        else if (_CurrentStory == eStory.Tutorial)
        {
            _Tutorial.SetActive(false);
            Singleton<PlayManager>.Instance.Unpause();
        }
        else if (_CurrentStory == eStory.GameOver)
        {
            this.gameObject.SetActive(false);

            // Skipping the game-over story also shows the inner box and hides the go-to-title
            // object, which the normal ending leaves untouched.
            _GameOverBox.SetActive(true);
            _GameOverInBox.SetActive(true);
            _GameOverGoToTitle.SetActive(false);
        }
    }

    public void OnClickStory()
    {
        if (_CurrentStory == eStory.Tutorial)
        {
            if (_StoryIndex < _tbStory_Tutorial.Rows.Count)
            {
                _TutorialText.text = _tbStory_Tutorial.Rows[_StoryIndex]._Contents_KOR;

                // Sprites are optional per row: when the array is shorter than the table, later
                // rows keep the previous image.
                if (_TutorialSprite.Length > _StoryIndex)
                {
                    _TutorialImage.sprite = _TutorialSprite[_StoryIndex];
                }

                ++_StoryIndex;
            }
            else
            {
                _StoryIndex = 0;
                Singleton<PlayManager>.Instance.Unpause();
                _Tutorial.SetActive(false);
            }
        }
        else if (_CurrentStory == eStory.Stage01)
        {
            if (_StoryIndex < _tbStory_Stage_01.Rows.Count)
            {
                _StoryText.text = _tbStory_Stage_01.Rows[_StoryIndex]._Contents_KOR;
                ++_StoryIndex;
            }
            else
            {
                _StoryIndex = 0;
                this.gameObject.SetActive(false);
                // Stage01 chains into the tutorial, which restarts at row 0 and pauses again, so
                // the game stays paused until the tutorial ends.
                TurnOnStory(eStory.Tutorial);
            }
        }
        else if (_CurrentStory == eStory.Stage02)
        {
            if (_StoryIndex < _tbStory_Stage_02.Rows.Count)
            {
                _StoryText.text = _tbStory_Stage_02.Rows[_StoryIndex]._Contents_KOR;
                ++_StoryIndex;
            }
            else
            {
                _StoryIndex = 0;
                Singleton<PlayManager>.Instance.Unpause();
                this.gameObject.SetActive(false);
            }
        }
        else if (_CurrentStory == eStory.GameOver)
        {
            if (_StoryIndex < _tbStory_GameOver.Rows.Count)
            {
                _StoryText.text = _tbStory_GameOver.Rows[_StoryIndex]._Contents_KOR;
                ++_StoryIndex;
            }
            else
            {
                _StoryIndex = 0;
                _GameOverBox.SetActive(true);
                this.gameObject.SetActive(false);
            }
        }
    }
}
