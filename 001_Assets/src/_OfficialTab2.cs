/*
 * Fills a fixed rights table once, in Awake, with five rows of UI, each tied to the
 * Cfg.ChiefRights entry whose id is 1 to 5. Every row gets its entry's note as the label, and the
 * entry's five job values fill five columns. Rows 1 and 2 show each column as a check mark that is
 * visible only when the value is 1. Rows 3 to 5 print the values as numbers. The class has no
 * other method, so the table keeps the values read in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _OfficialTab2:TabViewBase
{
    /// <summary>
    /// Check mark objects for row 01, one per job column; index N reflects the entry's jobN field.
    /// </summary>
    private GameObject[] _modifyAnnounceChecks;
    private GameObject[] _onlineNoticeChecks;
    private Text[] _rightNames;
    private Text[] _reduceActionPoint;
    private Text[] _translationCount;
    private Text[] _rebuildCount;

    public override void Awake()
    {
        // Label texts for the five rows; the length of 5 sets how many config ids the loop at the
        // end reads.
        _rightNames = new Text[5]
        {
            transform.Find<Text>("List/01/Text"),
            transform.Find<Text>("List/02/Text"),
            transform.Find<Text>("List/03/Text"),
            transform.Find<Text>("List/04/Text"),
            transform.Find<Text>("List/05/Text")
        };
        _modifyAnnounceChecks = new GameObject[]
        {
            transform.Find("List/01/Check0").gameObject,
            transform.Find("List/01/Check1").gameObject,
            transform.Find("List/01/Check2").gameObject,
            transform.Find("List/01/Check3").gameObject,
            transform.Find("List/01/Check4").gameObject
        };
        _onlineNoticeChecks = new GameObject[]
        {
            transform.Find("List/02/Check0").gameObject,
            transform.Find("List/02/Check1").gameObject,
            transform.Find("List/02/Check2").gameObject,
            transform.Find("List/02/Check3").gameObject,
            transform.Find("List/02/Check4").gameObject
        };
        _reduceActionPoint = new Text[]
        {
            transform.Find<Text>("List/03/Num0"),
            transform.Find<Text>("List/03/Num1"),
            transform.Find<Text>("List/03/Num2"),
            transform.Find<Text>("List/03/Num3"),
            transform.Find<Text>("List/03/Num4"),
        };
        _translationCount = new Text[]
        {
            transform.Find<Text>("List/04/Num0"),
            transform.Find<Text>("List/04/Num1"),
            transform.Find<Text>("List/04/Num2"),
            transform.Find<Text>("List/04/Num3"),
            transform.Find<Text>("List/04/Num4"),
        };
        _rebuildCount = new Text[]
        {
            transform.Find<Text>("List/05/Num0"),
            transform.Find<Text>("List/05/Num1"),
            transform.Find<Text>("List/05/Num2"),
            transform.Find<Text>("List/05/Num3"),
            transform.Find<Text>("List/05/Num4"),
        };
        // Index i maps to config id i + 1, so i = 0 reads id 1 and i = 4 reads id 5; the switch
        // then picks the widget array for that id.
        for (int i = 0, length = _rightNames.Length; i < length; i++)
        {
            // An entry must exist for each id from 1 to 5, since its note and job fields are read
            // without a null check.
            var conf = Cfg.ChiefRights.GetChiefRightsById(i + 1);
            _rightNames[i].text = conf.note;
            switch(i + 1)
            {
                case 1:
                    // A job value of 1 shows the check; any other value, such as 0 or 2, hides it.
                    _modifyAnnounceChecks[0].SetActive(conf.job0 == 1);
                    _modifyAnnounceChecks[1].SetActive(conf.job1 == 1);
                    _modifyAnnounceChecks[2].SetActive(conf.job2 == 1);
                    _modifyAnnounceChecks[3].SetActive(conf.job3 == 1);
                    _modifyAnnounceChecks[4].SetActive(conf.job4 == 1);
                    break;
                case 2:
                    _onlineNoticeChecks[0].SetActive(conf.job0 == 1);
                    _onlineNoticeChecks[1].SetActive(conf.job1 == 1);
                    _onlineNoticeChecks[2].SetActive(conf.job2 == 1);
                    _onlineNoticeChecks[3].SetActive(conf.job3 == 1);
                    _onlineNoticeChecks[4].SetActive(conf.job4 == 1);
                    break;
                case 3:
                    // Concatenating with an empty string turns the job value into text, so a value
                    // of 3 prints as "3".
                    _reduceActionPoint[0].text = conf.job0 + "";
                    _reduceActionPoint[1].text = conf.job1 + "";
                    _reduceActionPoint[2].text = conf.job2 + "";
                    _reduceActionPoint[3].text = conf.job3 + "";
                    _reduceActionPoint[4].text = conf.job4 + "";
                    break;
                case 4:
                    _translationCount[0].text = conf.job0 + "";
                    _translationCount[1].text = conf.job1 + "";
                    _translationCount[2].text = conf.job2 + "";
                    _translationCount[3].text = conf.job3 + "";
                    _translationCount[4].text = conf.job4 + "";
                    break;
                case 5:
                    _rebuildCount[0].text = conf.job0 + "";
                    _rebuildCount[1].text = conf.job1 + "";
                    _rebuildCount[2].text = conf.job2 + "";
                    _rebuildCount[3].text = conf.job3 + "";
                    _rebuildCount[4].text = conf.job4 + "";
                    break;
            }
        }
    }
}
