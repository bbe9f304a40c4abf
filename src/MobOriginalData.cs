using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using System.Text.RegularExpressions;

/// <summary>
/// For sub-data only. 
/// </summary>
[System.Serializable]
public class MobOriginalData
{
    /// <summary>
    /// Keyed by mob id and filled by MobOriginalDataLoader. It must be complete before MakeList
    /// runs, because the lists are copies taken at that moment.
    /// </summary>
    public static Dictionary<string, MobOriginalData> dict;

    /// <summary>
    /// Note. 몹 리스트는 갯수가 수천인 경우도 매우 흔하므로, 이 값은 나중에 변경 처리될 가능성이 크다!
    /// </summary>
    public static List<MobOriginalData> list;
    /// <summary>
    /// 새로운 filter가 적용될 때마다, 그 타워에 그 층의 기준으로 필터링한 몹 데이터들을 갱신한다.
    /// </summary>
    public static FilterdMobContainer filterdMobContainer;

    public static List<MobOriginalData> punkList;
    public static List<MobOriginalData> cadreList;
    public static List<MobOriginalData> bossList;
    public static List<MobOriginalData> devilKingList;
    public static List<MobOriginalData> interviewerList;

    //json 파싱
    public string id;
    public string fullName;
    public Sprite mobSprite;

    public MobGradeType gradeType;
    public string filter;
    public MobAttackType attackType;
    public CharStat stat;
    public string convID;

    //파싱용
    private string[] filterSplited;
    private Dictionary<int, string> filterTowerIDPart;
    private Dictionary<int, string> filterRangePart;

    /// <summary>
    /// dict를 구성하고 있는 pairList를 IEnumerable로 받아 Select()에 넘겨 키, 밸류만 별도로 추출한다.
    /// dict가 스타트 시점에서 오직 하나만 만들어졌어도, 게임 중 적어도 두번 이상 호출되므로 
    /// 한번의 호출 마다 Linq 쿼리를 전부 만들기 보다는 리스트를 미리 구해놓는다.
    /// 갯수가 수천이 될 수 있는 리스트이기 때문에 만약 Re-Allocation 이슈가 차후 만에 하나 발생한다면
    /// 해결을 해야하므로 미리 경고.
    /// </summary>
    public static void MakeList()
    {
        //먼저 순차배열 만들고 카테고리별로 필터.
        list = dict.OrderBy(kp => kp.Key).Select(kp => kp.Value).ToList();

        // Each query is lazy, and each re-sorts the whole dict by key. ToList runs it before the
        // variable is reused. Mobs added to dict later appear in no list until MakeList runs
        // again. Grades outside these five appear only in list.
        IEnumerable<MobOriginalData> filteredMobs;

        filteredMobs = dict.OrderBy(kp => kp.Key)
            .Where(pair => pair.Value.gradeType == MobGradeType.Punk)
            .Select(pair => pair.Value);
        punkList = filteredMobs.ToList();

        filteredMobs = dict.OrderBy(kp => kp.Key)
            .Where(pair => pair.Value.gradeType == MobGradeType.Cadre)
            .Select(pair => pair.Value);
        cadreList = filteredMobs.ToList();

        filteredMobs = dict.OrderBy(kp => kp.Key)
            .Where(pair => pair.Value.gradeType == MobGradeType.Boss)
            .Select(pair => pair.Value);
        bossList = filteredMobs.ToList();

        filteredMobs = dict.OrderBy(kp => kp.Key)
            .Where(pair => pair.Value.gradeType == MobGradeType.DevilKing)
            .Select(pair => pair.Value);
        devilKingList = filteredMobs.ToList();

        filteredMobs = dict.OrderBy(kp => kp.Key)
            .Where(pair => pair.Value.gradeType == MobGradeType.Interviewer)
            .Select(pair => pair.Value);
        interviewerList = filteredMobs.ToList();
    }

    /// <summary>
    /// 이전 필터와 동일한 타워에, 동일한 층이라면 매번 요청할 필요 없이 기존 값을 써야한다면
    /// 내부에서 담고 있는 타워 id와 층 번호 값으로 판단해서 내준다.
    /// </summary>
    public static MobOriginalData GetMobData(MobGradeType mobGrade, string towerID, int floorNum)
    {
        // The container is rebuilt only when the tower id or floor changes, so repeated calls for
        // one floor reuse it.
        if (filterdMobContainer == null || filterdMobContainer.towerId != towerID || filterdMobContainer.floorNum != floorNum)
        {
            filterdMobContainer = new FilterdMobContainer(towerID, floorNum);
        }
        return filterdMobContainer.GetMobData(mobGrade);
    }

    /// <summary>
    /// 지원하는 필터 패턴
    /// 1. 타워ID(31)(1-3)
    /// 2. 타워ID(21)(5)
    /// 3. (3-)
    /// 4. (2)
    /// 타워ID는 필터 패턴에 명시적으로 나타난다. 31, 21...
    /// </summary>
    public bool IsFilterOk(string towerID, int floorNum)
    {
        // A null or empty filter lets the mob appear on every tower and floor.
        if (string.IsNullOrEmpty(filter))
        {
            return true;
        }

        // The split and the parsed parts are cached per instance on first call, so later changes
        // to filter are ignored. RemoveEmptyEntries drops empty pieces, so "a,,b" gives two parts.
        if (filterSplited == null)
        {
            // Leave only one comma if there are two consecutively.
            filterSplited = filter.Split(new char[1] { ',' },
                System.StringSplitOptions.RemoveEmptyEntries);
        }

        // FilterSplited[0] - Name The Test Tower(37)(3-) - Tower ID - Range
        // FilterSplited[0] - 타워ID(31)(1-3) - 타워ID - 범위
        // FilterSplited[1] - 타워ID(21)(5)
        if (filterTowerIDPart == null)
        {
            for (int i = 0; i < filterSplited.Length; i++)
            {
                FilterToDict(i, filterSplited[i]);
            }
        }

        bool isSuccess;
        // Parts are alternatives: the first part whose tower tag and range both match accepts the
        // mob, and a missing tag matches anything. The range is tested against floorNum + 1, so
        // floorNum 2 is checked as 3.
        for (int i = 0; i < filterSplited.Length; i++)
        {
            isSuccess = true;
            // Don't have tower Id Tag - be appeared from all tower.
            if (!string.IsNullOrEmpty(filterTowerIDPart[i]) &&
                filterTowerIDPart[i] != towerID)
                isSuccess = false;

            // Don't have range tag - be appeared from whole floor
            if (!string.IsNullOrEmpty(filterRangePart[i]) && !DCUtility.isRangeIn(filterRangePart[i], floorNum + 1))
                isSuccess = false;

            if (isSuccess) { return true; }
        }
        // Also reached when filter holds only commas. That leaves no parts, so such a mob never
        // passes.
        return false;
    }

    /// <summary> 필터 패턴을 파싱한다.</summary>
    private void FilterToDict(int idNum, string filterPart)
    {
        if (filterTowerIDPart == null)
        {
            filterTowerIDPart = new Dictionary<int, string>();
        }
        if (filterRangePart == null)
        {
            filterRangePart = new Dictionary<int, string>();
        }

        if (string.IsNullOrEmpty(filterPart))
        {
            filterTowerIDPart[idNum] = string.Empty;
            filterRangePart[idNum] = string.Empty;
            return;
        }

        // Only the first parenthesised group becomes the range. The untrimmed rest of the part is
        // the tower id and must equal towerID exactly. "Tower(2)" gives tower "Tower" and range
        // "2"; "(3-)" gives no tower and range "3-".
        Regex rgx = new Regex(@"\(\-?[0-9A-Za-z:,\- ]*\-?\)");
        Match match = rgx.Match(filterPart);
        string range = string.Empty;
        if (match.Success)
        {
            range = match.Value;
            // Removes every occurrence of the matched text, not only the first.
            filterPart = filterPart.Replace(range, string.Empty);
            range = range.Replace("(", string.Empty).Replace(")", string.Empty);
            // Bare line feeds are stripped only when a range was found.
            filterPart = Regex.Replace(filterPart, @"(?<!\r)\n", string.Empty);
        }
        filterTowerIDPart[idNum] = filterPart;
        filterRangePart[idNum] = range;
    }
}
