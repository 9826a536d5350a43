/*
 * Holds the game's shared data as constants and static fields, so any script can read or change
 * them through the class name without a component reference. It has codes for levels, dinosaurs,
 * attacks, player modes, winners and Bluetooth states, and player names. It also has world
 * positions for the two fighters and the camera, Bluetooth message buffers, the local and received
 * dinosaur and attack data, flow flags, the banner ad handle, and Korean and English description
 * text for each of the eight dinosaurs. Static fields keep their values across scene loads for the
 * life of the app, so a value set in one scene is still seen in the next.
 */
using UnityEngine;
using GoogleMobileAds.Api;


/// <summary>
/// It derives from MonoBehaviour but has no instance members or Unity callbacks; every member is
/// const or static.
/// </summary>
public class Globals : MonoBehaviour {

	// game states
	public const int STATE_LEVEL1 = 1;
	/// <summary>
	/// Level codes run from 1 to 6. gameState defaults to 0, which matches none of them until code
	/// assigns it.
	/// </summary>
	public const int STATE_LEVEL2 = 2;
	public const int STATE_LEVEL3 = 3;
	public const int STATE_LEVEL4 = 4;
	public const int STATE_LEVEL5 = 5;
	public const int STATE_LEVEL6 = 6;

	// dinosaur definitions
	public const int DINO_VELOCI = 1;//벨로시랩토르
	/// <summary>
	/// Dinosaur ids run from 1 to 8, in the same order as the numbered Korean and English
	/// description strings below.
	/// </summary>
	public const int DINO_STEGOS = 2;//스테고사우루스
	public const int DINO_SPINOS = 3;//스피노사우루스
	public const int DINO_BRONTO = 4;//브론토사우루스
	public const int DINO_ANKYLO = 5;//안킬로사우루스
	public const int DINO_CARNOS = 6;//카르노사우루스
	public const int DINO_TRICER = 7;//트리케라톱스
	public const int DINO_TIRANO = 8;//티라노사우루스

	// attack type definitions
	public const int ATTACK_ROCK = 101;
	/// <summary>
	/// Attack codes start at 101, which keeps them apart from the dinosaur ids 1 to 8, so the two
	/// kinds of value can be told apart by range.
	/// </summary>
	public const int ATTACK_PAPER = 102;
	public const int ATTACK_SCISSOR = 103;
	public const int ATTACK_DICE = 104;

	// player mode definitions
	public const int SINGLE_PLAYER_MODE = 1;
	public const int MULTI_PLAYER_MODE = 2;

	// winner definitions
	public const int WIN_YOU = 1;
	/// <summary>
	/// winner defaults to 0, which matches neither code.
	/// </summary>
	public const int WIN_FRIEND = 2;
	// name definitions
	public static string myName = "YOU";
	public static string friendName = "COM";

	// BT statuses
	public const int BT_STATE_NONE = 0;
	public const int BT_STATE_LISTEN = 1;
	public const int BT_STATE_CONNECTING = 2;
	public const int BT_STATE_CONNECTED = 3;

	// BT definitions
    public static string btRecvMsg = string.Empty;
    /// <summary>
    /// Both buffers start as string.Empty rather than null, so string operations on them work
    /// before any message is set.
    /// </summary>
    public static string btSendMsg = string.Empty;

	public const string BT_MSG_ALIVE = "ALIVE";

	// Global Positions
	public static Vector3 leftPlayerGPos = new Vector3(-25.0f, 1000.0f, 0.0f);
	/// <summary>
	/// The two fighters stand 50 units apart on the x axis at height 1000, mirrored about
	/// centerGPos (0, 1000, 0), their midpoint.
	/// </summary>
	public static Vector3 rightPlayerGPos = new Vector3(25.0f, 1000.0f, 0.0f);
	/// <summary>
	/// The camera starts 10 units above and 70 units behind (negative z) the center. Because
	/// Vector3 is a struct, OrbitCamera copies this value and centerGPos when its field
	/// initializers run, so later changes here do not move an existing camera or its target.
	/// </summary>
	public static Vector3 cameraGPos = new Vector3(0.0f, 1010.0f, -70.0f);
	public static Vector3 centerGPos = new Vector3(0.0f, 1000.0f, 0.0f);

	// gameState
	public static int gameState;
	public static int playerMode;
	public static int winner;

	/// <summary>
	/// btStatus starts at 0, which equals BT_STATE_NONE, so before any assignment the Bluetooth
	/// state reads as none.
	/// </summary>
	public static int btStatus;
	public static int btSelectedDino;
	public static int btSelectedAttack;
	public static int btAttackCount;
	/// <summary>
	/// btAttacks is null until some code allocates it, so it must be created before it is indexed.
	/// </summary>
	public static int[] btAttacks;

	/// <summary>
	/// These are the received counterparts of the local selection fields above. Their arrays are
	/// also null until allocated.
	/// </summary>
	public static int btReceivedDino;
	public static int btReceivedAttackCount;
	public static int[] btReceivedAttacks;
	public static int[] btReceivedAttackAcks;

	public static bool koreanFlag;
	/// <summary>
	/// OrbitCamera.Update reads this flag every frame and orbits the camera only while it is true.
	/// False is already the default, so the explicit initializer changes nothing.
	/// </summary>
	public static bool orbitCameraY = false;
	/// <summary>
	/// These flags default to false until code sets them.
	/// </summary>
	public static bool fightingFlag;
	public static bool initDinoPosFlag;
	public static bool resetBTFlags;

	/// <summary>
	/// bannerView is null until a banner is stored here. Being static, it can outlive the scene
	/// that created it.
	/// </summary>
	public static BannerView bannerView;

	//1.velociKor
	public const string velociKorExp = "벨로시랩터\n\n크기 : 1.8m\n후기백악기(8500만년전~8000만년전)\n\n벨로시렙터의 커다란 눈, 날카로운 이빨, 자유자재로 움직일 수 있는 앞발,\n그리고 긴 다리를 보면 이들이 실제 매우 민첩한 육식공룡이었음을 알 수 있다. \n벨로시렙터는 둘째 발가락에 달린 낫 모양의 매우 큰 발톱이 주요 무기다. \n이들의 커다란 입은 상당히 큰 먹이도 다룰 수 있었음을 말해준다";
	//2.stegosKor
	public const string stegosKorExp = "스테고사우루스\n\n쥐라기 후기\n몸 길이 5 9m\n식성 초식성\n분류 조반목, 검룡류\n화석 발견 장소 북아메리카(미국)\n\n‘지붕 도마뱀’이라는 뜻으로, ‘스테고’란 등줄기를 따라 나 있는 골판을 가리키는 말이다. \n화석이 발견된 지층으로 볼 때 숲 속에서 살았을 것으로 짐작되며, 검룡류 중 몸집이 가장 크다.\n이 공룡의 특징인 골판은 10~11쌍의 오각형이며, 60~ 80cm의 뼈에 근육이 붙어 있어 양쪽으로 움직일 수 있었다.";
	//3.spinoKor
	public const string spinoKorExp = "스피노사우루스\n\n크 기 : 12m\n먹 이 : 육식\n백악기 후기\n생존지역 : 아프리카의 이집트,나이지리아,튀니지\n\n'등뼈 파충류'라는 뜻의 스피노사우루스는\n티라노사우루스와 더불어 영화속에도 자주 등장하는 공룡으로서\n우리에게 매우 친숙함을 주는 공룡이다.\n높이가 2m나 되는 등뼈 때문에 이런 이름이 붙여졌다.\n이 등뼈에는 껍질로 싸인 거대한 돛 모양의 지느러미 같은 것이 달려 있다.";
	//4.brontoKor
	public const string brontoKorExp = "브론토사우루스\n\n쥐라기 후기\n몸길이 20∼25m, \n몸무게 32.5t으로 추정\n\n몸길이의 대부분을 긴 목과 긴 꼬리가 차지합니다. \n머리가 작고, 몸통은 크며, 꼬리는 끝쪽에서 회초리처럼 가느다랗게 되어 있고 \n큰 기둥과 같은 다리를 갖고 있으며, 뒷다리가 앞다리보다 크고, \n굽은 발톱은 앞발에 1개, 뒷발에 3개 있습니다.  \n이는 쐐기 모양을 하고 있어서 초식성임을 알 수 있다. ";
	//5.ankyloKor
	public const string ankyloKorExp = "안킬로사우루스\n\n크기 : 11m\n먹이 : 초식\n백악기 후기\n생존지역 : 북아메리카의 앨버타,몬태나\n\n안킬로사우루스는 '뻣뻣한 도마뱀'이라는 뜻\n같은 종류중에서 가장 크기가 크다.\n꼬리의 뼈들이 하나로 붙어 있어 마치 곤봉 손잡이 처럼 뻣뻣하기 때문에\n붙여진 이름이다. 꼬리 끝에는 딱딱하고 큰 덩어리뼈가 붙어 있었다.";
	//6.carnosKor
	public const string carnosKorExp = "카르노사우루스\n\n무게:2t\n크기:9m\n백악기초기\n\n특징:머리위에 뿔이있어서 그런지 이름의 뜻도 육식황소이다. \n저뿔의 용도는 알수없지만 뜨겁게 내리쬐는태양으로부터 \n눈을 보호하거나 암컷을 유혹하는데 쓰였다.\n팔을 징그러울정도로 짧아서 전혀 쓸수가 없었다.";
	//7.triceraKor
	public const string triceraKorExp = "트리케라톱스\n\n크기 : 9m\n먹이 : 초식\n백악기 후기\n생존지역 : 북아메리카의 앨버타, 콜로라도, 몬태나, 새스캐치원\n\n'뿔이 셋 달린 얼굴'이라는 뜻을 가진 트리케라톱스는\n케라톱스 중에서 제일 많이 알려져 있다.\n다른 케라톱스 들처럼 무리를 지어 살았다.\n종류에 따라 다른, 머리에 난 뿔의 크기와 모양을 보고 자기 종족을 구별했을 것이다.";
	//8.tiranoKor
	public const string tiranoKorExp = "티라노사우르스\n\n몸길이 : 15m,\n선 자세에서 엉덩이 높이는 : 3.7m,\n몸무게 : 6~7톤\n몸을 일으킨 높이 : 6m.\n\n몸길이가 15m에 달하고, 선 자세에서 엉덩이 높이는 3.7m이며,\n몸무게는 6~7톤이 나간다. 몸을 일으키면 높이가 6m에 달한다.\n그러나 평상시에는 육중한 근육질 꼬리를 뒤로 뻗어 균형을 잡으면서\n몸을 지면에 평행하게 한 채 걸어다녔을 것이다.";
	//1.velociEng
	public const string velociEngExp = "Velociraptor\n\nSize : 1.8m\nLate Cretaceous ( 185 million years ago to 8,000 years ago )\n\nBig eyes of Velociraptor repteo , forelimbs with sharp teeth that can move , freedom ,\nAnd look at the long bridge has been a real can they know very agile carnivores .\nVelociraptor repteo is the second major weapon with a very large sickle claws on the toes .";
	//2.stegosEng
	public const string stegosEngExp = "Stegosaurus\n\nJurassic reviews\nBody length of 5 9m\nCorrosive herbivorous\nCategory ornithischia , stegosauria\nFossil finds place in North America (United States)\n\n' Roof Lizard ' as meaning , ' seutego  I said pointing to the corrugated that is along the spine .\n\t\tWhen viewed in this fossil it was discovered strata and supposedly lived in the woods , the largest of the kind geomryong petite .";
	//3.spinoEng
	public const string spinoEngExp = "Spinosaurus\n\nSize : 12m\nEat this : Carnivorous\nLate Cretaceous\nLiving area : Africa , Egypt , Nigeria, Tunisia\n\nSpinosaurus 's means spine reptiles ' is\nEven in frequently appearing as a dinosaur movie with Tyrannosaurus\nA dinosaur that very familiarity to us.\nBecause this name was attached spine height of 2m or that .\nThere was a spine that ran like a giant sail -shaped fin wrapped in bark.";
	//4.brontoEng
	public const string brontoEngExp = "Beuronto rex\n\nJurassic reviews\nBody length 20~25m,\nEstimated weight 32.5t\n\nMost of the length of the body long neck and long tail occupies .\nThe small head , large torso , tail and slender like a rod from the end of the ratge\nAnd it has legs like pillars and large , the hind legs is greater than the front legs ,\nOne curved claw on the front foot , and three on the hind feet .";
	//5.ankyloEng
	public const string ankyloEngExp = "Ankylosaurus\n\nSize : 11m\nFeeding : herbivorous\nLate Cretaceous\nLiving area : North America, Alberta , Montana\n\nAnkylosaurus means of ' stiff lizard '\nThe best size is larger among the same kind.\nHave bones of the tail stuck together due to stiff like a baton handle\nThe names attached . It was attached to the tail end of a hard, large chunks bones.";
	//6.carnosEng
	public const string carnosEngExp = "Carnot rex\n\nWeight : 2t\nSize : 9m\nEarly Cretaceous\n\nFeatures: grunge horns in the name means meat eating bull is also above the head .\nUse of jeoppul is unknown , but from the hot sun drenched\nProtect your eyes or you'll sseuyeoteul to attract a female .\nI did not write a short arm jinggeu reoul enough at all.";
	//7.triceraEng
	public const string triceraEngExp = "Triceratops\n\nSize : 9m\nFeeding : herbivorous\nLate Cretaceous\nLiving area : North America, Alberta, Colorado , Montana, Saskatchewan\n\nTriceratops with the meaning three horned face 'is\nBest it is known among many keratopseu .\nLike other keratopseu lived in groups .\nThe other , depending on the type , I report to the head size and shape of the horns would distinguish their own people .";
	//8.tiranoEng
	public const string tiranoEngExp = "Tyrannosaurus\n\nBody length : 15m,\nIn line stance hip height : 3.7m,\nWeight: 6-7 tons\nCausing the body height : 6m.\n\nThe body length reaches 15m, and 3.7m in height ass stance ,\nIt weighs two tons out 6-7 . Ileukimyeon the body reaches a height of 6m.\nBut usually there stand catch the balance stretches back a massive , muscular tail\nDanyeoteul is parallel to the body while walking on the floor.";
};
