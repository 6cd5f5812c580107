using UnityEngine;

internal enum E_M_THIRD_BTN_STATE
{
    /// <summary>
    /// Each name's number is one above its value, so BTN_1 is 0 and BTN_16 is 15.
    /// </summary>
    E_M_THIRD_BTN_1 = 0,  // 팝업 열기 버튼
    E_M_THIRD_BTN_2,      // 팝업 닫기 버튼

    E_M_THIRD_BTN_3,      // 스피드 1배속 버튼
    E_M_THIRD_BTN_4,      // 스피드 1.5배속 버튼
    E_M_THIRD_BTN_5,      // 스피드 2배속 버튼
    E_M_THIRD_BTN_6,      // 스피드 4배속 버튼

    E_M_THIRD_BTN_7,      // 몬스터 팝업 오픈  
    E_M_THIRD_BTN_8,      // 팝업 닫기 버튼

    E_M_THIRD_BTN_9,      // 정지 버튼
    E_M_THIRD_BTN_10,     // 이전 진행으로 복구 버튼
    E_M_THIRD_BTN_11,     // 재시작 버튼

    E_M_THIRD_BTN_12,     // 세팅팝업 
    E_M_THIRD_BTN_13,     // 닫기 버튼

    E_M_THIRD_BTN_14,     // 이벤트 : 버튼 1
    E_M_THIRD_BTN_15,     // 이벤트 : 버튼 2
    E_M_THIRD_BTN_16,     // 이벤트 : 버튼 3
    /// <summary>
    /// The explicit 17 is two above BTN_16 (15), so the value does not equal the button count of
    /// 16.
    /// </summary>
    E_m_THIRD_BTN_MAX = 17
}
