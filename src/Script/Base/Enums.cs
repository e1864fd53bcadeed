namespace Enums
{
    // 페이지
    public enum Page
    {
        Logo,
        Main,
        Game,
        Result,
    }

    // 버거 재료 (End 는 재료 개수, Buttons/Button (N) 의 번호)
    public enum Mat
    {
        Bread,
        Cheese,
        Laitue,
        Onion,
        Patty,
        Tomato,
        End,
    }

    // 사운드 : 배경음악, 그리고 SoundManager 의 클립 순서
    public enum Sound
    {
        BGM,
        InGame_BGM,
        카운트_다운,
        게임시작,
        레시피_생성,
        빵이_쌓일_때,
        치즈가_쌓일_때,
        양상추가_쌓일_때,
        양파가_쌓일_때,
        패티가_쌓일_때,
        토마토가_쌓일_때,
        레시피_하나_완성,
        재료_잘_못_선택,
        제한시간_종료,
        게임종료,
        랭킹_역전_화면,
        랭킹_역전_표현,
        피버버튼,
        UI버튼,
        콜라사용버튼,
        피버준비,
        피버종료,
    }

    // 텍스트
    public enum Text
    {
    }
}
