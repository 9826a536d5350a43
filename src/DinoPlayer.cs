/*
 * Each frame, places the two dinosaur models chosen in the shared Globals state, turns them to
 * face each other, and plays a win sequence: the winner runs toward the loser until it is close
 * enough, attacks once with a roar, and the loser plays its death a fixed number of frames later.
 * When Globals.winner goes back to zero, both models return to their start positions and idle.
 * Globals.initDinoPosFlag moves all sixteen models to one position and clears the current pair so
 * new selections can be placed. doDinoAction picks each clip by the model's GameObject name.
 */
using UnityEngine;
using UnityEngine.UI;

public class DinoPlayer : MonoBehaviour {

private const float moveSpeed = 10.0f;
/// <summary>
/// The winner stops running once its position is within 10 units of the opponent's, measured
/// between the two transform positions.
/// </summary>
private const float DINO_DISTANCE = 10.0f;

public GameObject tirano1;
public GameObject tirano2;
public GameObject veloci1;
public GameObject veloci2;
public GameObject ankylo1;
public GameObject ankylo2;
public GameObject bronto1;
public GameObject bronto2;
public GameObject carno1;
public GameObject carno2;
public GameObject tricera1;
public GameObject tricera2;
public GameObject spino1;
public GameObject spino2;
public GameObject stego1;
public GameObject stego2;

public Text leftDinoName;
public Text rightDinoName;

public AudioClip attackRoar;

private GameObject leftDino;
private GameObject rightDino;

/// <summary>
/// Set when the attack starts, so the attack clip and roar fire only once per win; cleared by the
/// reset branch.
/// </summary>
private bool dinoAttackFlag;
/// <summary>
/// Cleared when an attack starts, so the reset branch runs exactly once after Globals.winner
/// returns to zero.
/// </summary>
private bool dinoResetFlag;

/// <summary>
/// Counts frames after the attack; the death clip plays only when the count equals 30, so the delay
/// depends on frame rate (about half a second at 60 fps), and later increments do not replay it.
/// </summary>
private int leftDinoDiePlayCount;
private int rightDinoDiePlayCount;

/// <summary>
/// Action codes compared in doDinoAction; each is a plain int field, not a constant.
/// </summary>
private int DINO_ACT_IDLE = 1;
private int DINO_ACT_RUN = 2;
private int DINO_ACT_ATTACK = 3;
private int DINO_ACT_DIE = 4;

void Start() {
	dinoAttackFlag = false;
	dinoResetFlag = false;
}
	
void Update () {

	// Set dino object variables and locate dinos to each positions.
	if((Globals.btSelectedDino != 0) && (leftDino == null)) {
		leftDinoName.text = string.Empty;

		switch(Globals.btSelectedDino) {
			case Globals.DINO_TIRANO:
				leftDino = tirano1;
				leftDinoName.text = "Tyrannosaurus";
				break;
			case Globals.DINO_VELOCI:
				leftDino = veloci1;
				leftDinoName.text = "Velociraptor";
				break;
			case Globals.DINO_ANKYLO:
				leftDino = ankylo1;
				leftDinoName.text = "Ankylosaurus";
				break;
			case Globals.DINO_BRONTO:
				leftDino = bronto1;
				leftDinoName.text = "Beuronto rex";
				break;
			case Globals.DINO_CARNOS:
				leftDino = carno1;
				leftDinoName.text = "Carnot rex";
				break;
			case Globals.DINO_TRICER:
				leftDino = tricera1;
				leftDinoName.text = "Triceratops";
				break;
			case Globals.DINO_SPINOS:
				leftDino = spino1;
				leftDinoName.text = "Spinosaurus";
				break;
			case Globals.DINO_STEGOS:
				leftDino = stego1;
				leftDinoName.text = "Stegosaurus";
				break;
		}

		leftDino.transform.position = Globals.leftPlayerGPos;
		doDinoAction(leftDino, DINO_ACT_IDLE);
	}

	if((Globals.btReceivedDino != 0) && (rightDino == null)) {
		rightDinoName.text = string.Empty;

		switch(Globals.btReceivedDino) {
			case Globals.DINO_TIRANO:
				rightDino = tirano2;
				rightDinoName.text = "Tyrannosaurus";
				break;
			case Globals.DINO_VELOCI:
				rightDino = veloci2;
				rightDinoName.text = "Velociraptor";
				break;
			case Globals.DINO_ANKYLO:
				rightDino = ankylo2;
				rightDinoName.text = "Ankylosaurus";
				break;
			case Globals.DINO_BRONTO:
				rightDino = bronto2;
				rightDinoName.text = "Beuronto rex";
				break;
			case Globals.DINO_CARNOS:
				rightDino = carno2;
				rightDinoName.text = "Carnot rex";
				break;
			case Globals.DINO_TRICER:
				rightDino = tricera2;
				rightDinoName.text = "Triceratops";
				break;
			case Globals.DINO_SPINOS:
				rightDino = spino2;
				rightDinoName.text = "Spinosaurus";
				break;
			case Globals.DINO_STEGOS:
				rightDino = stego2;
				rightDinoName.text = "Stegosaurus";
				break;
		}

		rightDino.transform.position = Globals.rightPlayerGPos;
		doDinoAction(rightDino, DINO_ACT_IDLE);
	}
	
	// Change both dino look at the other
	if((leftDino != null) && (rightDino != null)) {
		// Re-aiming every frame keeps both facing each other while the winner moves, and sets the
		// forward vector the running step follows.
		leftDino.transform.LookAt(rightDino.transform.position);
		rightDino.transform.LookAt(leftDino.transform.position);
	}
	
	// Move dino toward the opponent dino to the distance of DINO_DISTANCE
	if(Globals.winner != 0) {
		// Both dinos must already be placed whenever Globals.winner is nonzero, since this reads
		// both transforms.
		float dist = Vector3.Distance(leftDino.transform.position, rightDino.transform.position);
		
		if(Globals.winner == Globals.WIN_YOU) {
			// Moves at 10 units per second scaled by frame time; a 0.016 s frame moves 0.16 units
			// along forward, so from 30 units away the attack starts after about two seconds.
			if((dist > DINO_DISTANCE) && (!dinoAttackFlag)) {
				doDinoAction(leftDino, DINO_ACT_RUN);
				leftDino.transform.position += leftDino.transform.forward
						 							* moveSpeed * Time.deltaTime;
			}
			else if (!dinoAttackFlag) {
				// Resetting the loser's counter here starts the 30-frame death delay fresh for
				// each win.
				doDinoAction(leftDino, DINO_ACT_ATTACK);
				AudioSource.PlayClipAtPoint(attackRoar, leftDino.transform.position);
				dinoAttackFlag = true;
				dinoResetFlag = false;
				rightDinoDiePlayCount = 0;
			}
			else {
				rightDinoDiePlayCount++;
				if(rightDinoDiePlayCount == 30) {
					doDinoAction(rightDino, DINO_ACT_DIE);
				}
			}
		}
		else if(Globals.winner == Globals.WIN_FRIEND) {
			// Mirror of the branch above, with the right dino as the winner.
			if((dist > DINO_DISTANCE) && (!dinoAttackFlag)) {
				doDinoAction(rightDino, DINO_ACT_RUN);
				rightDino.transform.position += rightDino.transform.forward
						 						* moveSpeed * Time.deltaTime;
			}
	
			else if (!dinoAttackFlag) {
				doDinoAction(rightDino, DINO_ACT_ATTACK);
				AudioSource.PlayClipAtPoint(attackRoar, rightDino.transform.position);
				dinoAttackFlag = true;
				dinoResetFlag = false;
				leftDinoDiePlayCount = 0;
			}
			else {
				leftDinoDiePlayCount++;
				if(leftDinoDiePlayCount == 30) {
					doDinoAction(leftDino, DINO_ACT_DIE);
				}
			}
		}
	}
	// Resetting dinos when new game start
	else if(!dinoResetFlag) {
		// Also runs on the first frames after Start, when the dinos may still be null; the flag is
		// set anyway, so the next reset waits until an attack clears it.
		if(leftDino != null) {
			leftDino.transform.position = Globals.leftPlayerGPos;
			doDinoAction(leftDino, DINO_ACT_IDLE);
			leftDino.transform.LookAt(rightDino.transform.position);
		}

		if(rightDino != null) {
			rightDino.transform.position = Globals.rightPlayerGPos;
			doDinoAction(rightDino, DINO_ACT_IDLE);
			rightDino.transform.LookAt(leftDino.transform.position);
		}

		dinoResetFlag = true;
		dinoAttackFlag = false;
	}
	
	// Init dino's position to hide dinos when back stage selected -> menu
	if(Globals.initDinoPosFlag) {
		// Clearing leftDino and rightDino below lets the placement blocks at the top run again for
		// the next selection; the global flag is consumed so this happens once per request.
		Vector3 initPos = new Vector3(0f, -130f, 0f);

		tirano1.transform.position = initPos;
		veloci1.transform.position = initPos;
		ankylo1.transform.position = initPos;
		bronto1.transform.position = initPos;
		carno1.transform.position = initPos;
		tricera1.transform.position = initPos;
		spino1.transform.position = initPos;
		stego1.transform.position = initPos;
		
		tirano2.transform.position = initPos;
		veloci2.transform.position = initPos;
		ankylo2.transform.position = initPos;
		bronto2.transform.position = initPos;
		carno2.transform.position = initPos;
		tricera2.transform.position = initPos;
		spino2.transform.position = initPos;
		stego2.transform.position = initPos;

		leftDino = null;
		rightDino = null;
		Globals.initDinoPosFlag = false;
	}
}

// For doing actions of dino
void doDinoAction(GameObject objectDino, int action) {
	// Looks for an Animation on the object, then on its children; if neither has one, the
	// requested action is ignored.
	Animation animation = objectDino.GetComponent<Animation>();
	
	if(animation == null) {
		animation = objectDino.GetComponentInChildren<Animation>();
	}
	
	if(animation != null) {
		if(action == DINO_ACT_IDLE) {
			animation.Play("idle");
		}
		else if(action == DINO_ACT_ATTACK) {
			// The attack clip is chosen by GameObject name prefix, so renaming a model changes its
			// clip; names not starting with one of these four prefixes get "bite".
			if(objectDino.name.StartsWith("ankylo")) {
				animation.Play("swing2");
			}
			else if(objectDino.name.StartsWith("bronto")) {
				animation.Play("bite_or_attack");
			}
			else if(objectDino.name.StartsWith("tricera")) {
				animation.Play("attack");
			}
			else if(objectDino.name.StartsWith("stego")) {
				animation.Play("swing");
			}
			else {
				animation.Play("bite");
			}
		}
		else if(action == DINO_ACT_RUN) {
			// Only names starting with "bronto" play "walk" while approaching; all others play
			// "run".
			if(objectDino.name.StartsWith("bronto")) {
				animation.Play("walk");
			}
			else {
				animation.Play("run");
			}
		}
		else if(action == DINO_ACT_DIE) {
			animation.Play("die");
		}
	}
}
}
