/*
 * Shows a speech-bubble line picked at random on this object's label: Start finds the label, reads
 * the device language once and shows a first line, then a repeating invoke swaps the text every 10
 * seconds. Both pools hold 75 entries, so one index drawn from the Korean pool's length fits
 * either pool, and isKorean alone decides which pool the label reads from.
 */
using UnityEngine;

public class Balloon: MonoBehaviour
{
  /// <summary>
  /// Found with GetComponent in Start, so a UILabel must sit on the same GameObject before any text
  /// can be set.
  /// </summary>
  UILabel lblBalloon;

  /// <summary>
  /// Stays false unless Start sees a Korean system language; it is set once and never read from the
  /// device again.
  /// </summary>
  bool isKorean;

    /// <summary>
    /// Korean lines, each "\n" forcing a line break in the bubble; its length sets the range of the
    /// random index, so it must keep at least as many entries as textPoolEng.
    /// </summary>
    string[] textPoolKor = {
          "오늘은 무슨 재밌는\n일이 벌어질까?",
          "날아다니는 상자가\n보이면 뭐가 나올지\n모르니 일단 터치!",
          "퀘스트를 자주 자주\n눌러줘야 돈이\n빨리 모이겠군",
          "포션을 쓰니\n체력의 30%가 회복\n되는 구만",
          "보스를 잡으면\n강력한 능력의\n유물을 준다더군",
          "보스몹 잡으려면\n포션과 불꽃을\n잘 모아놔야겠다",
          "제주도 놀러가면\n정말 기가막힌\n매운탕 맛집이 있죠",
          "롤 하세요?\n실론즈 좀 벗어나게\n도와주세요ㅜㅜ",
          "같이 롤 하실분들\n멜 좀 주세요 ^^\n심해탈출 하고파요",
          "티모는 확찢!\n사실.....\n제 모1이 티모에여",
          "아놔 프렌즈팝..\n이 게임 때문에\n맨날 늦잠자네요",
          "세나,크퀘,COC...\n나도 이런 게임을\n언젠가 만들고싶다",
          "..밥 먹은지 얼마\n안됐는데..\n또 배가 고프다..",
          "짜파게티, 스파게티,\n비빔면, 너구리,\n신라면, ...",
          "그 다음 던전에는\n더 강력한 몹들이\n기다리고 있겠지",
          "스킬 쓰는 타이밍을\n잘 조절하면\n데미지가 더 들어감",
          "......",
          "오늘 하루..\n잘 보내고 계세요?",
          "가끔은 아무생각\n없이 그냥 쉬고\n싶을 때가 있어요",
          "저기.. 주인님,\n더 좋은 무기로\n업글 좀 시켜줘요",
          "보스를 잡으면\n애완동물도\n얻을 수 있어요",
          "가을을 타는 건지\n이유도 없이\n마음 한켠이 아린다",
          "이 몬스터 녀석들\n끝이 없이\n나오는구나",
          "두번째 보스는\n굉장히 특이한\n녀석이라던데",
          "세번째 보스는\n정말로 무시무시\n하다고 하네요",
          "버그를 찾아서\n메일로 알려주시면\n쿠폰을 드려요 ^^",
          "기회는 새와 같다\n날아가기 전에\n잡아야 한다",
          "사람의 얼굴은\n하나의 풍경이다",
          "순간을 지배하는\n사람이 인생을\n지배한다",
          "서두르지 말라.\n그러나 쉬지도 말라.",
          "다정하고 조용한\n말은 힘이있다",
          "사랑은 첫 인상과\n함께 시작된다",
          "한 인간을 알기\n위해서 때로는\n그를 떠나보아라",
          "상대가 바라기\n이전에 먼저\n충고하지 말라",
          "몸가짐은 자신의\n모습을 비치는\n거울과 같다",
          "친절한 말은\n봄날의 볕처럼\n따스하다",
          "모든 위대한 일은\n처음엔 불가능이라\n했던 것들이었다",
          "의욕적인 목표가\n인생을 즐겁게 한다",
          "어차피 인생은\n굴러먹다 가는\n뜬구름 같은 것",
          "인생은 반짝반짝\n저기 저 별님\n같은 것",
          "두근대는 심장\n초인종 같은\n인생이여~",
          "일어나라 핫산!",
          "...안 생겨요",
          "참 쉽죠?",
          "이걸.. 나진이?",
          "유전무죄 무전유죄\n그래서 말인데요..\n템 좀 질러줘요 형-",
          "호의가 계속되면\n그게 권리인줄 알아",
          "...넌 내게\n모욕감을 줬어..",
          "편안함을 느끼는\n순간, 뇌는 활동을\n멈춘다",
          "영원히 살것처럼\n꿈꾸고 내일 죽을듯\n오늘을 살아라",
          "지나간 슬픔에\n새로운 눈물을\n낭비하지 말라",
          "승리는 패배의\n맛을 알때 제일 달다",
          "젊은이여-\n노력하면 꿈은\n반드시 이뤄진다",
          "꿈꾸지 않는\n자에게는 절망도\n없다",
          "가장 큰 위험은\n위험 없는 삶이다",
          "3등은 괜찮지만\n3류는 안 된다",
          "그런데 그것이\n실제로 일어났습니다",
          "나는 생각이 없다\n왜냐면 아무 생각이\n없기 때문이다",
          "물 같은 걸 끼얹나",
          "닝겐의 욕심은\n끝이 없고 같은\n실수를 반복한다",
          "쿠폰 번호 중에\nMILAVIA이\n있지 않을까",
          "제가 말이 많아요?\n히잉... \n저도 심심해요..",
          "헤비 유저님들..\n왤케 렙업 속도가\n빠른건가요 ㅠ",
          "벌써 추위가..\n감기 조심하세요~",
          "무슨 말을..\n해야 할지..",
          "새로운 유물이\n나왔다더군요",
          "50렙 넘는 분들\n대단합니다 ㄷㄷ",
          "춤추는~\n작은~\n갓달레나~",
          "점핑~ 점핑~\n에브리바듸~!",
          "퀘스트 초기화..\n정말 죄송합니다ㅜ\n용서해주세요",
          "지금 마리던2가\n개발 중입니다\n잘 만들게여 ^^;;",
          "50렙 넘는 분들..\n..심심하시져?\n마리던2는 안쉬워요",
          "아직도 버그가..\n있겠죠?..\n제보해주세요",
          "milavia골뱅이\nmilavia.example으로\n메일주면 쿠폰 줌!",
          "..."
    };

    /// <summary>
    /// English lines with the same count as the Korean pool (75), so an index drawn from
    /// textPoolKor.Length also fits here; adding lines to one pool alone changes which indexes each
    /// can get.
    /// </summary>
    string[] textPoolEng = {
          "What's up, dude?",
          "Tap flying chest\nand get random\nitems",
          "Healing potion\nrecovers HP\n+30% instantly",
          "Once u beat the\nboss mob, u'll get\nsomething great!",
          "I really need to\nget out of silver\ntier in LOL..",
          "Would anybody help\nme get to tier\nGold in LOL?",
          "Teemo.. my most 1\nchamp, but I hate\nplaying against it",
          "Have u ever seen\nwhat the boss mob\nlooks like?",
          "Save potions and\nfire items for\nthe boss mob",
          "........",
          "Nothing to say\nright now..",
          "For real, LOL is\ntoo addictive.\nCan't control myself",
          "When in Rome,\ndo as the Romans",
          "The tapping is\nmightier than\nthe sword",
          "Two wrongs\ndon't make a right",
          "No man\nis an island",
          "Fortune favors\nthe bold",
          "Hope for the best\nbut prepare\nfor the worst",
          "Better late\nthan never",
          "A picture is\nworth a thousand\nwords",
          "There's no place\nlike home..",
          "There's no such\nthing as a free\nlunch",
          "Never look\na gift horse\nin the mouth",
          "You can\nhave it all,\nreally!",
          "All good things\nmust come to\nan end",
          "If you can't\nbeat 'em,\njoin 'em",
          "There's no time\nlike the present",
          "Beauty is\nin the eye of\nthe beholder",
          "Necessity is\nthe mother of\ninvention",
          "A penny saved is\na penny earned",
          "You can't judge\na book by its cover",
          "A cat has\nnine lives",
          "A change is\nas good as\na rest",
          "A dop of ink\nmay make\na million think",
          "No rain,\nno grain",
          "No losers,\nno winners",
          "You are never\ntoo old to learn",
          "A young idler,\nan old begger",
          "U never know\nwhat u can do\nuntil you try",
          "Let bygones\nbe bygones",
          "Like father,\nlike son",
          "Little strokes\nfell good oaks",
          "Love is blind",
          "Revenge is sweet",
          "Rome was not built\nin a day",
          "He who hesitates\nis lost",
          "He who\nis everywhere\nis nowhere",
          "He laughs best\nwho laughs last",
          "Hungry is\na good sauce",
          "Honey catches\nmore flies\nthan vinegar",
          "Don't play stupid\nwith me..\nI'm better at it",
          "When bored\nemail me-",
          "Hungry, huh?",
          "The developer\nof this game\nneeds friends",
          "Between a rock\nand a hard place",
          "Hmm...\nI wonder how\nthis game ends",
          "End of the road",
          "Self is the man",
          "I believe\nI can touch\nthe sky",
          "Bridge over\ntroubled water",
          "Have you tried\ncoupon code\nMILAVIA?",
          "I am...\na bit tired\nfor real..",
          "Do I talk\ntoo much?",
          "Get yourself\nsome rest!",
          "What...\nshall I...\ntalk about?",
          "New treasures\nhave been loaded",
          "Wow! Who's\nalready got to\nLv.50+",
          "Sorry..I'm a..\nTeemo-holic",
          "Jump~ Jump~\nEverybody~!",
          "MLD2 is under\ndevelopment now",
          "Email me via\nmilavia@milavia.example\nto get coupons!",
          "Brand-new MLD2\nwill be released\non November!",
          "Bless you!",
          "Show me what\nyou got!",
          "..."
    };

  void Start()
  {
    lblBalloon = GetComponent<UILabel>();

    // Calls Every5Seconds after 0.01 s and then every 10 s; the method is found by its string
    // name, so renaming it silently stops the repeats.
    InvokeRepeating("Every5Seconds", 0.01f, 10.0f);

    // Runs within this Start, before the first invoke fires in a later frame, so every swap reads
    // the language flag already set.
    if (Application.systemLanguage == SystemLanguage.Korean)
    {
      isKorean = true;
    }
    // Fills the bubble at once so it is not blank before the first invoke.
    ChangeTextInBalloon();
  }

  /// <summary>
  /// Only the string passed to InvokeRepeating calls this; it has no other caller and just hands
  /// off to ChangeTextInBalloon.
  /// </summary>
  void Every5Seconds()
  {
    ChangeTextInBalloon();
  }

  void ChangeTextInBalloon()
  {
    // Random.Range should range up to # of strings.
    int index = Random.Range(0, textPoolKor.Length);
    // Random.Range with int bounds leaves out the top, so index runs 0 to 74 and picks the same
    // slot number in whichever pool is shown.
    if (isKorean)
    {
      lblBalloon.text = textPoolKor[index];
    }
    else
    {
      lblBalloon.text = textPoolEng[index];
    }
  }
}
