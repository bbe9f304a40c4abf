using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 타워 데이터에서 쓰이는 몹에 대한 원본 데이터를 확장 불가 형태로 단순 파싱해두는 스크립트.
/// 확장 가능성 자체를 없애 데이터 혼선 및 데이터 오염의 가능성을 원천 차단한다.
/// </summary>
public class MobOriginalDataLoader : MonoBehaviour
{
    public MobOriginalData mobData;

    //-----------------------------Unity Pipeline-----------------------------//
    private void Awake()
    {
        //start scene가 아니면 default 몹 설정을 ㄴㄴ
        if (GameObject.FindGameObjectWithTag("StartScene") == null)
            return;

        // dict is static and outlives scene loads, so a repeated id replaces the earlier entry.
        // list is only created here and is filled by MakeList.
        if (MobOriginalData.dict == null)
        {
            MobOriginalData.dict = new Dictionary<string, MobOriginalData>();
        }

        if (MobOriginalData.list == null)
        {
            MobOriginalData.list = new List<MobOriginalData>();
        }

        //기존에 원래 만들어둔 UserDataExtensions.ExtendDataAll 기능을
        //그대로 수행 안하고 mobData 하나만 처리하하는 코드로 수행.
        MobOriginalData.dict[mobData.id] = mobData;
    }
}
