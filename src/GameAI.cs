/*
 * Steers two computer-controlled car teams in a ball game on every physics step by writing target
 * positions into each car's route component and by firing shots and passes. FixedUpdate first
 * copies the isMyCar car's position to its teammates, then records which team holds the ball, then
 * runs a two-level state machine for each team: a top status of offence or defence, and a child
 * status that picks a tactic such as square positioning, counter-run, man-to-man or one or two
 * chasers. Both teams share the tactic and helper methods but keep separate status, timer and
 * percentage fields. Start derives the timing and distance thresholds once from gFieldType and
 * hardDegree, and every tactic reads them. When a tactic finds a ball holder to act for, it tries
 * shootControl first and falls back to a pass via findMostPossibleAssistPlayer or a dribble
 * target.
 */
using UnityEngine;

	public class GameAI : MonoBehaviour {
		/// <summary>
		/// Every loop indexes these from 0 to gameGlobals.gCarCount-1, so both arrays need at least
		/// that many players.
		/// </summary>
		public JCarPlayer[] myJCarPlayers;
		public JCarPlayer[] oppJCarPlayers;
		public Transform ball;
		/// <summary>
		/// Its velocity lets attackToTheBallDirectly aim at where the ball will be half a second
		/// ahead.
		/// </summary>
		public Rigidbody ballRigid;
		
		public Transform opponentKale;
		public Transform myKale;
		/// <summary>
		/// myKaleZ1, myKaleZ2 and myKaleci feed shootTargetControlSmarter when hardDegree is above
		/// 4.
		/// </summary>
		public Transform myKaleZ1;
		public Transform myKaleZ2;
		public Transform myKaleci;

		public Transform ortaNokta;
		/// <summary>
		/// Built in Start from ortaNokta's x and y with the z of a corner point. They serve as lane
		/// starts in counter-attack and defence, and as the z clamps in
		/// goToPositionAttackAndRandom.
		/// </summary>
		Vector3 ortaNoktaRight;
		Vector3 ortaNoktaLeft;

		public Transform myLeftKornerPoint;
		public Transform myRightKornerPoint;
		public Transform oppLeftKornerPoint;
		public Transform oppRightKornerPoint;

		/// <summary>
		/// Each is set in Start to the midpoint between ortaNokta and the named corner point.
		/// </summary>
		Vector3 myOffenceLeftPoint;
		Vector3 myOffenceRightPoint;
		Vector3 oppOffenceLeftPoint;
		Vector3 oppOffenceRightPoint;

		/// <summary>
		/// Cleared and recomputed every step by controlWhoHasTheBallAndTeamGameStatus, and at most
		/// one of the two is true after it runs.
		/// </summary>
		bool isBallInMyTeam;
		bool isBallInOppTeam;

		/// <summary>
		/// Time.time of the latest step in which the team held the ball. Free-ball offence lasts
		/// secondsToOffenceAfterLosingBall past this, and defenceOppTeam stretches its chase window
		/// by the time elapsed since it.
		/// </summary>
		float lastBallInMyTeamTime;
		float lastBallInOppTeamTime;

		float lastMyTeamGameStatusTime;
		float lastOppTeamGameStatusTime;
		
		float lastMyTeamGameChildStatusTime;
		float lastOppTeamGameChildStatusTime;

		/// <summary>
		/// -1 means no status yet; otherwise it holds OFFENCE_GAME_STATUS or DEFENCE_GAME_STATUS
		/// and is changed only together with its time field.
		/// </summary>
		int lastMyTeamGameStatus=-1;
		int lastOppTeamGameStatus=-1;

		/// <summary>
		/// Offence tactics use positive codes and defence tactics negative ones. The offence
		/// methods restart at square positioning when they see a negative value, and the defence
		/// methods pick a first tactic when they see a positive one.
		/// </summary>
		int lastMyTeamGameChildStatus=-1;
		int lastOppTeamGameChildStatus=-1;

		/// <summary>
		/// Passed to AIPositionGenerator.calculateAvailablePointsInAssistRectangle and rewritten
		/// from hardDegree whenever square positioning starts or re-rolls.
		/// </summary>
		float myTeamDivideSquaresXPercentage=0.1f;
		float myTeamDivideSquaresZPercentage=0.1f;
		
		float oppTeamDivideSquaresXPercentage=0.1f;
		float oppTeamDivideSquaresZPercentage=0.1f;
		
		/// <summary>
		/// Passed to findMostPossibleAssistPlayer. The attack flag keeps only teammates at least as
		/// close to the target goal as the carrier; the defans flag keeps only teammates at least
		/// as far.
		/// </summary>
		bool myTeamDivideSquaresIsToAttack;
		bool myTeamDivideSquaresIsToDefans;
		bool oppTeamDivideSquaresIsToAttack;
		bool oppTeamDivideSquaresIsToDefans;

		
		GameGlobals gameGlobals;
		
		static int OFFENCE_GAME_STATUS=1;
		static int DEFENCE_GAME_STATUS=2;
		
		static int OFFENCE_DIVIDINGTOSQUARES_GAME_CHILD_STATUS=1;
		static int OFFENCE_CONTRA_ATTACK_GAME_CHILD_STATUS=2;
		
		/// <summary>
		/// DEFFENCE_MANTOMAN equals the initial child status of -1, so a team whose child status is
		/// still -1, or was reset to -1, is handled as already marking man-to-man and is timed from
		/// its child status time field.
		/// </summary>
		static int DEFFENCE_MANTOMAN_GAME_CHILD_STATUS=-1;
		static int DEFFENCE_ATTACK_WITH_TWO_GAME_CHILD_STATUS=-2;
		static int DEFFENCE_ATTACK_WITH_ONE_GAME_CHILD_STATUS=-3;
		public Transform [] sillies;
		public Transform [] silliesbilies;

		/// <summary>
		/// All of these are set in Start. If gFieldType is not 1, 2 or 3 they keep their defaults,
		/// 0 for the timings and distances and -1 for fieldLength.
		/// </summary>
		private float secondsToDefenceBeforeAttact;
		private float secondsToTryToGetTheBall;
		private float attackDistanceToBallWhileDefence;
		private float secondsToOffenceAfterLosingBall;
		private float minOppDistanceForAssist;
		private float offenceSquaresAttackDistance;
		private float offenceContraAttackDistance;
		private float shootDistance;

		private float fieldLength=-1f;
	/// <summary>
	/// Needs a GameGlobals somewhere in the scene. FindObjectOfType returns null when there is
	/// none, and the gFieldType read below would then throw.
	/// </summary>
	void Start () {
		gameGlobals=(GameGlobals)FindObjectOfType(typeof(GameGlobals));
		
		// Each offence point lies halfway between ortaNokta and a corner point on the side that
		// team attacks.
		myOffenceLeftPoint=(ortaNokta.transform.position+oppLeftKornerPoint.transform.position)/2f;
		myOffenceRightPoint=(ortaNokta.transform.position+oppRightKornerPoint.transform.position)/2f;
		oppOffenceLeftPoint=(ortaNokta.transform.position+myLeftKornerPoint.transform.position)/2f;
		oppOffenceRightPoint=(ortaNokta.transform.position+myRightKornerPoint.transform.position)/2f;
		// ortaNoktaRight takes the z of myLeftKornerPoint and ortaNoktaLeft the z of
		// myRightKornerPoint, so both lie on ortaNokta's x line at the field's side edges.
		ortaNoktaRight=new Vector3(ortaNokta.transform.position.x,ortaNokta.transform.position.y,myLeftKornerPoint.transform.position.z);
		ortaNoktaLeft=new Vector3(ortaNokta.transform.position.x,ortaNokta.transform.position.y,myRightKornerPoint.transform.position.z);
	
		if(gameGlobals.gFieldType==1){
			// Trace for hardDegree 4 on gFieldType 1: man-to-man lasts 6 s before a chase, a chase
			// lasts 1 s, and offence continues 1.2 s after losing the ball.
			secondsToDefenceBeforeAttact=8.0f-0.5f*gameGlobals.hardDegree;
			secondsToTryToGetTheBall=0+0.25f*gameGlobals.hardDegree;
			attackDistanceToBallWhileDefence=1.0f;
			secondsToOffenceAfterLosingBall=0+0.3f*gameGlobals.hardDegree;
			minOppDistanceForAssist=2.0f;
			// Every distance threshold below is a fraction of this goal-to-goal distance, so
			// higher difficulty uses smaller divisors and larger reach.
			fieldLength=Vector3.Distance(opponentKale.transform.position, myKale.transform.position);
			
			//Atak pozisyonlarina gore yapilacak saldirilar.. atak pozisyonu baský yapýlmaya baþlandýðýnda

			offenceSquaresAttackDistance=fieldLength/4.0f;
			// The four ranges cover every hardDegree value, so one of them replaces the default
			// above. Trace with fieldLength 100 and hardDegree 8: squares distance 33.3, counter
			// distance 40, shoot distance 58.8.
			if(gameGlobals.hardDegree<=4){
				offenceSquaresAttackDistance=fieldLength/4.0f;
			}else if(gameGlobals.hardDegree>4 && gameGlobals.hardDegree<7){
				offenceSquaresAttackDistance=fieldLength/3.5f;
			}else if(gameGlobals.hardDegree>=7 && gameGlobals.hardDegree<9){
				offenceSquaresAttackDistance=fieldLength/3.0f;
			}else if(gameGlobals.hardDegree>=9){
				offenceSquaresAttackDistance=fieldLength/2.5f;
			}
			
			offenceContraAttackDistance=fieldLength/3.5f;
			if(gameGlobals.hardDegree<=4){
				offenceContraAttackDistance=fieldLength/3.5f;
			}else if(gameGlobals.hardDegree>4 && gameGlobals.hardDegree<7){
				offenceContraAttackDistance=fieldLength/3.0f;
			}else if(gameGlobals.hardDegree>=7 && gameGlobals.hardDegree<9){
				offenceContraAttackDistance=fieldLength/2.5f;
			}else if(gameGlobals.hardDegree>=9){
				offenceContraAttackDistance=fieldLength/2.0f;
			}
			
			shootDistance=fieldLength/3.0f;
			if(gameGlobals.hardDegree<=4){
				shootDistance=fieldLength/2.5f;
			}else if(gameGlobals.hardDegree>4 && gameGlobals.hardDegree<7){
				shootDistance=fieldLength/2.0f;
			}else if(gameGlobals.hardDegree>=7 && gameGlobals.hardDegree<9){
				shootDistance=fieldLength/1.7f;
			}else if(gameGlobals.hardDegree>=9){
				shootDistance=fieldLength/1.5f;
			}
			
		}else if(gameGlobals.gFieldType==2){
			// Trace for hardDegree 6 on gFieldType 2: 6 s of man-to-man, 3.3 s of chasing, and 4.3
			// s of offence after losing the ball.
			secondsToDefenceBeforeAttact=9.0f-0.5f*gameGlobals.hardDegree;
			secondsToTryToGetTheBall=1.5f+0.3f*gameGlobals.hardDegree;
			attackDistanceToBallWhileDefence=2.0f;
			secondsToOffenceAfterLosingBall=2.5f+0.3f*gameGlobals.hardDegree;
			minOppDistanceForAssist=3.5f;
			fieldLength=Vector3.Distance(opponentKale.transform.position, myKale.transform.position);
			//Atak pozisyonlarina gore yapilacak saldirilar.. atak pozisyonu baský yapýlmaya baþlandýðýnda
			offenceSquaresAttackDistance=fieldLength/5.5f;
			if(gameGlobals.hardDegree<=4){
				offenceSquaresAttackDistance=fieldLength/5.5f;
			}else if(gameGlobals.hardDegree>4 && gameGlobals.hardDegree<7){
				offenceSquaresAttackDistance=fieldLength/5.0f;
			}else if(gameGlobals.hardDegree>=7 && gameGlobals.hardDegree<9){
				offenceSquaresAttackDistance=fieldLength/4.5f;
			}else if(gameGlobals.hardDegree>=9){
				offenceSquaresAttackDistance=fieldLength/4f;
			}

			offenceContraAttackDistance=fieldLength/5.5f;
			if(gameGlobals.hardDegree<=4){
				offenceContraAttackDistance=fieldLength/5f;
			}else if(gameGlobals.hardDegree>4 && gameGlobals.hardDegree<7){
				offenceContraAttackDistance=fieldLength/4.5f;
			}else if(gameGlobals.hardDegree>=7 && gameGlobals.hardDegree<9){
				offenceContraAttackDistance=fieldLength/4.0f;
			}else if(gameGlobals.hardDegree>=9){
				offenceContraAttackDistance=fieldLength/3.5f;
			}
			
			shootDistance=fieldLength/4.0f;
			if(gameGlobals.hardDegree<=4){
				shootDistance=fieldLength/3.5f;
			}else if(gameGlobals.hardDegree>4 && gameGlobals.hardDegree<7){
				shootDistance=fieldLength/3.0f;
			}else if(gameGlobals.hardDegree>=7 && gameGlobals.hardDegree<9){
				shootDistance=fieldLength/2.6f;
			}else if(gameGlobals.hardDegree>=9){
				shootDistance=fieldLength/2.4f;
			}
			
		}else if(gameGlobals.gFieldType==3){
			// Trace for hardDegree 10 on gFieldType 3: 5 s of man-to-man, 6 s of chasing, and 8 s
			// of offence after losing the ball.
			secondsToDefenceBeforeAttact=10.0f-0.5f*gameGlobals.hardDegree;
			secondsToTryToGetTheBall=3.0f+0.3f*gameGlobals.hardDegree;
			attackDistanceToBallWhileDefence=3.0f;
			secondsToOffenceAfterLosingBall=5.0f+0.3f*gameGlobals.hardDegree;
			minOppDistanceForAssist=5.0f;
			fieldLength=Vector3.Distance(opponentKale.transform.position, myKale.transform.position);
			
			//Atak pozisyonlarina gore yapilacak saldirilar.. atak pozisyonu baský yapýlmaya baþlandýðýnda

			offenceSquaresAttackDistance=fieldLength/5.5f;
			if(gameGlobals.hardDegree<=4){
				offenceSquaresAttackDistance=fieldLength/5.5f;
			}else if(gameGlobals.hardDegree>4 && gameGlobals.hardDegree<7){
				offenceSquaresAttackDistance=fieldLength/5f;
			}else if(gameGlobals.hardDegree>=7 && gameGlobals.hardDegree<9){
				offenceSquaresAttackDistance=fieldLength/4.5f;
			}else if(gameGlobals.hardDegree>=9){
				offenceSquaresAttackDistance=fieldLength/4f;
			}
			
			offenceContraAttackDistance=fieldLength/5.5f;
			if(gameGlobals.hardDegree<=4){
				offenceContraAttackDistance=fieldLength/5.5f;
			}else if(gameGlobals.hardDegree>4 && gameGlobals.hardDegree<7){
				offenceContraAttackDistance=fieldLength/5f;
			}else if(gameGlobals.hardDegree>=7 && gameGlobals.hardDegree<9){
				offenceContraAttackDistance=fieldLength/4.5f;
			}else if(gameGlobals.hardDegree>=9){
				offenceContraAttackDistance=fieldLength/4f;
			}
			
			shootDistance=fieldLength/5.0f;
			if(gameGlobals.hardDegree<=4){
				shootDistance=fieldLength/4.0f;
			}else if(gameGlobals.hardDegree>4 && gameGlobals.hardDegree<7){
				shootDistance=fieldLength/3.5f;
			}else if(gameGlobals.hardDegree>=7 && gameGlobals.hardDegree<9){
				shootDistance=fieldLength/3.2f;
			}else if(gameGlobals.hardDegree>=9){
				shootDistance=fieldLength/3.0f;
			}
		}
	}

	/// <summary>
	/// Ball ownership has to be computed before the two team controllers run, because they branch
	/// on the flags it sets. The calls run at the physics rate, so every timer here is compared
	/// against Time.time on fixed steps.
	/// </summary>
	void FixedUpdate () {
		setMyOtherCarsMyCarPosition();

		controlWhoHasTheBallAndTeamGameStatus();
		controlMyTeam();
		controlOppTeam();
	}

	/// <summary>
	/// Returns at the first holder in myJCarPlayers. If both teams report isBallMine, only
	/// isBallInMyTeam becomes true.
	/// </summary>
	public void controlWhoHasTheBallAndTeamGameStatus(){
		isBallInMyTeam=false;
		isBallInOppTeam=false;

		for(int i=0;i<gameGlobals.gCarCount;i++){
			if(myJCarPlayers[i].myCarBallFrontKeeper.isBallMine){
				isBallInMyTeam=true;
				return;
			}
		}
		for(int i=0;i<gameGlobals.gCarCount;i++){
			if(oppJCarPlayers[i].myCarBallFrontKeeper.isBallMine){
				isBallInOppTeam=true;
				break;
			}
		}

	}

	/// <summary>
	/// If no car has isMyCar set, the zero vector from new Vector3() is sent to every teammate.
	/// </summary>
	public void setMyOtherCarsMyCarPosition(){
		Vector3 myTeamMyCarPos=new Vector3();
		for(int c=0;c<gameGlobals.gCarCount;c++){
			if(myJCarPlayers[c].isMyCar){
				myTeamMyCarPos=myJCarPlayers[c].transform.position;
				break;
			}
		}
		for(int c=0;c<gameGlobals.gCarCount;c++){
			if(!myJCarPlayers[c].isMyCar){
				myJCarPlayers[c].myJRouteCar.myTeamMyCarPosition=myTeamMyCarPos;
			}
		}
	}


	/// <summary>
	/// Three cases. If the own team holds the ball, it plays offence with hasTheBall true. If the
	/// other team holds it, it defends with isBallFree false. If the ball is free, it either keeps
	/// attacking briefly or chooses a side by the ball's distance to the two goals.
	/// </summary>
	public void controlMyTeam(){
		if( isBallInMyTeam ){
			if(lastMyTeamGameStatus!=OFFENCE_GAME_STATUS){
				lastMyTeamGameStatus=OFFENCE_GAME_STATUS;
				lastMyTeamGameStatusTime=Time.time;
			}

			offenceMyTeam(myJCarPlayers,oppJCarPlayers,myKale.transform.position,opponentKale.transform.position,true,myLeftKornerPoint.position,myRightKornerPoint.position,ortaNokta.position,null);

			// Stamped after offence runs so the free-ball grace period starts from the last step
			// of possession.
			lastBallInMyTeamTime=Time.time;
		}else if( isBallInOppTeam ){
			if(lastMyTeamGameStatus!=DEFENCE_GAME_STATUS){
				lastMyTeamGameStatus=DEFENCE_GAME_STATUS;
				lastMyTeamGameStatusTime=Time.time;
			}

			defenceMyTeam(myJCarPlayers,oppJCarPlayers,myKale.transform.position,opponentKale.transform.position,4.0f,3.0f,false);
		}else{
			// Trace: with secondsToOffenceAfterLosingBall 1.2 and the ball lost at t=10, offence
			// continues through t=11.2, and the early return skips the distance test.
			if( lastMyTeamGameStatus==OFFENCE_GAME_STATUS && Time.time-lastBallInMyTeamTime < secondsToOffenceAfterLosingBall) {
				offenceMyTeam(myJCarPlayers,oppJCarPlayers,myKale.transform.position,opponentKale.transform.position,false,myLeftKornerPoint.position,myRightKornerPoint.position,ortaNokta.position,null);

				return ;
			}

			if(lastMyTeamGameStatus!=DEFENCE_GAME_STATUS){
				lastMyTeamGameStatus=DEFENCE_GAME_STATUS;
				lastMyTeamGameStatusTime=Time.time;
			}
			float distOfMyKaleToBall=Vector3.Distance(ball.transform.position,myKale.transform.position);
			float distOfOppKaleToBall=Vector3.Distance(ball.transform.position,opponentKale.transform.position);

			// Offence is chosen when the ball's distance to this team's own goal is at most 0.6
			// times its distance to the other goal. Trace: distances of 30 and 60 give 10 <= 12,
			// so offence.
			if(distOfMyKaleToBall/3.0f<=distOfOppKaleToBall/5.0f){ //top benim kalemin yakýnýnda
				if(lastMyTeamGameStatus!=OFFENCE_GAME_STATUS){
					lastMyTeamGameStatus=OFFENCE_GAME_STATUS;
					lastMyTeamGameStatusTime=Time.time;
				}
				
				offenceMyTeam(myJCarPlayers,oppJCarPlayers,myKale.transform.position,opponentKale.transform.position,false,myLeftKornerPoint.position,myRightKornerPoint.position,ortaNokta.position,null);
			}else{ //top hasmin	kaleside
				if(lastMyTeamGameStatus!=DEFENCE_GAME_STATUS){
					lastMyTeamGameStatus=DEFENCE_GAME_STATUS;
					lastMyTeamGameStatusTime=Time.time;
				}
				
				// isBallFree true makes defenceMyTeam start with one chaser instead of man-to-man
				// when coming from an offence child status.
				defenceMyTeam(myJCarPlayers,oppJCarPlayers,myKale.transform.position,opponentKale.transform.position,4.0f,3.0f,true);
			}
		}
	}//MyTeam

	/// <summary>
	/// Mirrors controlMyTeam with the goals, corner points and arrays swapped, and passes sillies
	/// as siluetObjects.
	/// </summary>
	public void controlOppTeam(){
		if( isBallInOppTeam ){
			if(lastOppTeamGameStatus!=OFFENCE_GAME_STATUS){
				lastOppTeamGameStatus=OFFENCE_GAME_STATUS;
				lastOppTeamGameStatusTime=Time.time;
			}

			offenceOppTeam(oppJCarPlayers,myJCarPlayers,opponentKale.transform.position,myKale.transform.position,true,oppLeftKornerPoint.position,oppRightKornerPoint.position,ortaNokta.position,sillies);
			lastBallInOppTeamTime=Time.time;
		}else if( isBallInMyTeam ){
			if(lastOppTeamGameStatus!=DEFENCE_GAME_STATUS){
				lastOppTeamGameStatus=DEFENCE_GAME_STATUS;
				lastOppTeamGameStatusTime=Time.time;
				// Resetting to -1, the man-to-man code, makes defenceOppTeam skip its sign-based
				// first choice. The opponent therefore starts every defence man-to-man, even when
				// the ball is free.
				lastOppTeamGameChildStatus=-1;
			}

			defenceOppTeam(oppJCarPlayers,myJCarPlayers,opponentKale.transform.position,myKale.transform.position,4.0f,3.0f,false);
		}else{
			if( lastOppTeamGameStatus==OFFENCE_GAME_STATUS && (Time.time-lastBallInOppTeamTime < secondsToOffenceAfterLosingBall) ) {
				offenceOppTeam(oppJCarPlayers,myJCarPlayers,opponentKale.transform.position,myKale.transform.position,false,oppLeftKornerPoint.position,oppRightKornerPoint.position,ortaNokta.position,sillies);

				return ;
			}

			if(lastOppTeamGameStatus!=DEFENCE_GAME_STATUS){
				lastOppTeamGameStatus=DEFENCE_GAME_STATUS;
				lastOppTeamGameStatusTime=Time.time;
				lastOppTeamGameChildStatus=-1;
			}
			float distOfMyKaleToBall=Vector3.Distance(ball.transform.position,myKale.transform.position);
			float distOfOppKaleToBall=Vector3.Distance(ball.transform.position,opponentKale.transform.position);

			// Same 3-to-5 weighting as controlMyTeam, measured from the opponent's own goal. This
			// free-ball defence branch needs no status write because the block above has already
			// set DEFENCE_GAME_STATUS.
			if(distOfOppKaleToBall/3.0f <=distOfMyKaleToBall/5.0f){ //top opp kalenin yakýnýnda
				if(lastOppTeamGameStatus!=OFFENCE_GAME_STATUS){
					lastOppTeamGameStatus=OFFENCE_GAME_STATUS;
					lastOppTeamGameStatusTime=Time.time;
				}

				offenceOppTeam(oppJCarPlayers,myJCarPlayers,opponentKale.transform.position,myKale.transform.position,false,oppLeftKornerPoint.position,oppRightKornerPoint.position,ortaNokta.position,sillies);
			}else{ //top hastim	kaleside
				
				defenceOppTeam(oppJCarPlayers,myJCarPlayers,opponentKale.transform.position,myKale.transform.position,4.0f,3.0f,true);
			}
		}
	}//OppTeam

	/// <summary>
	/// A negative child status starts square positioning. Once critTime passes, the team either
	/// switches to counter-attack or re-spreads the squares with new percentages. Counter-attack
	/// has no exit here and lasts until defenceMyTeam replaces the positive code.
	/// </summary>
	private void offenceMyTeam(JCarPlayer [] jCarPlayers,JCarPlayer [] jOppCarPlayers,Vector3 mineKalePos,Vector3 opponentKalePos,bool hasTheBall,Vector3 leftPos,Vector3 rightPos,Vector3 middlePos,
	                           Transform [] siluetObjects){
		if(lastMyTeamGameChildStatus<0){
			lastMyTeamGameChildStatusTime=Time.time;
			lastMyTeamGameChildStatus=OFFENCE_DIVIDINGTOSQUARES_GAME_CHILD_STATUS;
			// Trace for hardDegree 5: both percentages start at 0.65.
			myTeamDivideSquaresXPercentage=0.5f+0.03f*gameGlobals.hardDegree;
			myTeamDivideSquaresZPercentage=0.5f+0.03f*gameGlobals.hardDegree;
			myTeamDivideSquaresIsToAttack=false;
			myTeamDivideSquaresIsToDefans=false;
		}else if(lastMyTeamGameChildStatus==OFFENCE_DIVIDINGTOSQUARES_GAME_CHILD_STATUS){
			// Trace for hardDegree 5: the wait is 2.5 s normally and 1.5 s while this team's side
			// trails on goals, so higher difficulty shortens the wait only when trailing.
			float critTime=2f+0.1f*gameGlobals.hardDegree;

			if(gameGlobals.myMatchGoalScore<gameGlobals.opponentMatchGoalScore){
				critTime=2f-0.1f*gameGlobals.hardDegree;
			}

			if(Time.time-lastMyTeamGameChildStatusTime>critTime){
				// The counter-attack chance is 1 - min(0.7, 0.08*hardDegree). That gives 60% at
				// hardDegree 5, 36% at 8, and 30% from 9 upward.
				if(Random.value>Mathf.Min(0.7f,0.08f*gameGlobals.hardDegree)){
					lastMyTeamGameChildStatus=OFFENCE_CONTRA_ATTACK_GAME_CHILD_STATUS;
					lastMyTeamGameChildStatusTime=Time.time;
					myTeamDivideSquaresIsToAttack=true;
					myTeamDivideSquaresIsToDefans=false;
				}else{
					myTeamDivideSquaresIsToAttack=true;
					myTeamDivideSquaresIsToDefans=false;
					// Restamping the time without changing the child status schedules another roll
					// one critTime later.
					lastMyTeamGameChildStatusTime=Time.time;
					// Trace for hardDegree 5: x becomes 0.55 and z becomes 0.35.
					myTeamDivideSquaresXPercentage=0.3f+0.05f*gameGlobals.hardDegree;
					myTeamDivideSquaresZPercentage=0.2f+0.03f*gameGlobals.hardDegree;
				}
			}
		}else if(lastMyTeamGameChildStatus==OFFENCE_CONTRA_ATTACK_GAME_CHILD_STATUS){

		}

		// Dispatch happens after the transitions, so a newly chosen tactic drives the cars in the
		// same step.
		if(lastMyTeamGameChildStatus==OFFENCE_DIVIDINGTOSQUARES_GAME_CHILD_STATUS){
			offenceByDividingFieldsToForSquares(myTeamDivideSquaresXPercentage,myTeamDivideSquaresZPercentage,jCarPlayers,jOppCarPlayers,mineKalePos,opponentKalePos,hasTheBall,leftPos,rightPos,middlePos,siluetObjects,myTeamDivideSquaresIsToAttack,myTeamDivideSquaresIsToDefans,middlePos);
		}else if(lastMyTeamGameChildStatus==OFFENCE_CONTRA_ATTACK_GAME_CHILD_STATUS){
			offenceContraAttack(jCarPlayers,jOppCarPlayers,mineKalePos,opponentKalePos,hasTheBall,leftPos,rightPos,middlePos,myTeamDivideSquaresIsToAttack,myTeamDivideSquaresIsToDefans);
		}
	}
	
	/// <summary>
	/// Same structure as offenceMyTeam, but with different starting percentages
	/// (0.3+0.05*hardDegree) and a different critTime rule.
	/// </summary>
	private void offenceOppTeam(JCarPlayer [] jCarPlayers,JCarPlayer [] jOppCarPlayers,Vector3 mineKalePos,Vector3 opponentKalePos,bool hasTheBall,Vector3 leftPos,Vector3 rightPos,Vector3 middlePos,
	                           Transform [] siluetObjects){
		if(lastOppTeamGameChildStatus<0){
			lastOppTeamGameChildStatusTime=Time.time;
			lastOppTeamGameChildStatus=OFFENCE_DIVIDINGTOSQUARES_GAME_CHILD_STATUS;
			oppTeamDivideSquaresXPercentage=0.3f+0.05f*gameGlobals.hardDegree;
			oppTeamDivideSquaresZPercentage=0.3f+0.05f*gameGlobals.hardDegree;
			oppTeamDivideSquaresIsToAttack=false;
			oppTeamDivideSquaresIsToDefans=false;
		}else if(lastOppTeamGameChildStatus==OFFENCE_DIVIDINGTOSQUARES_GAME_CHILD_STATUS){
			float critTime=3f+0.5f*gameGlobals.hardDegree;

			// levelDif lets the opponent trail by one goal at hardDegree 7–8, or by two at 9–10,
			// before the long wait applies. Trace at hardDegree 9: a score of 1–2 gives 1 > 0 and
			// a 1.65 s wait; 1–3 gives 1 > 1 false and a 7.5 s wait.
			int levelDif=0;
			
			if(gameGlobals.hardDegree==7){
				levelDif=1;
			}else if(gameGlobals.hardDegree==8){
				levelDif=1;
			}else if(gameGlobals.hardDegree==9){
				levelDif=2;
			}else if(gameGlobals.hardDegree==10){
				levelDif=2;
			}

			if(gameGlobals.myMatchGoalScore>gameGlobals.opponentMatchGoalScore-levelDif){
				critTime=3f-0.15f*gameGlobals.hardDegree;
			}

			if(Time.time-lastOppTeamGameChildStatusTime>critTime){
				if(Random.value>Mathf.Min(0.7f,0.08f*gameGlobals.hardDegree)){
					lastOppTeamGameChildStatus=OFFENCE_CONTRA_ATTACK_GAME_CHILD_STATUS;
					lastOppTeamGameChildStatusTime=Time.time;
					oppTeamDivideSquaresIsToAttack=true;
					oppTeamDivideSquaresIsToDefans=false;
				}else{

					oppTeamDivideSquaresIsToAttack=true;
					oppTeamDivideSquaresIsToDefans=false;
					lastOppTeamGameChildStatusTime=Time.time;
					oppTeamDivideSquaresXPercentage=0.3f+0.05f*gameGlobals.hardDegree;
					oppTeamDivideSquaresZPercentage=0.2f+0.03f*gameGlobals.hardDegree;
				}
			}
		}else if(lastOppTeamGameChildStatus==OFFENCE_CONTRA_ATTACK_GAME_CHILD_STATUS){

		}
		
		if(lastOppTeamGameChildStatus==OFFENCE_DIVIDINGTOSQUARES_GAME_CHILD_STATUS){
			offenceByDividingFieldsToForSquares(oppTeamDivideSquaresXPercentage,oppTeamDivideSquaresZPercentage,jCarPlayers,jOppCarPlayers,mineKalePos,opponentKalePos,hasTheBall,leftPos,rightPos,middlePos,siluetObjects,oppTeamDivideSquaresIsToAttack,oppTeamDivideSquaresIsToDefans,middlePos);
		}else if(lastOppTeamGameChildStatus==OFFENCE_CONTRA_ATTACK_GAME_CHILD_STATUS){
			offenceContraAttack(jCarPlayers,jOppCarPlayers,mineKalePos,opponentKalePos,hasTheBall,leftPos,rightPos,middlePos,oppTeamDivideSquaresIsToAttack,oppTeamDivideSquaresIsToDefans);
		}
	}

	/// <summary>
	/// Coming from an offence child status, it picks man-to-man when the ball is held and one
	/// chaser when it is loose. Man-to-man lasts secondsToDefenceBeforeAttact, then rolls between
	/// one and two chasers. A chase runs secondsToTryToGetTheBall, then either reverts to
	/// man-to-man or keeps going.
	/// </summary>
	private void defenceMyTeam(JCarPlayer [] jCarPlayers,JCarPlayer [] jOppCarPlayers,Vector3 mineKalePos,Vector3 oppKalePos,float distToKaleProportion,float attackDistance,bool isBallFree){
		if(lastMyTeamGameChildStatus>0){
			lastMyTeamGameChildStatusTime=Time.time;
			if(!isBallFree){
				lastMyTeamGameChildStatus=DEFFENCE_MANTOMAN_GAME_CHILD_STATUS;
			}else{
				lastMyTeamGameChildStatus=DEFFENCE_ATTACK_WITH_ONE_GAME_CHILD_STATUS;
			}
		}else if(lastMyTeamGameChildStatus==DEFFENCE_MANTOMAN_GAME_CHILD_STATUS){
			if(Time.time-lastMyTeamGameChildStatusTime>secondsToDefenceBeforeAttact){ //belli zaman mantoman savunma yaptýktan sonra  saldýr
				// The one-chaser chance is 0.8-0.1*hardDegree: 30% at hardDegree 5, and none from
				// 8 upward, since Random.value is never below 0.
				if(Random.value<0.8f-0.1f*gameGlobals.hardDegree ){
					lastMyTeamGameChildStatus=DEFFENCE_ATTACK_WITH_ONE_GAME_CHILD_STATUS;
					lastMyTeamGameChildStatusTime=Time.time;
				}else{
					lastMyTeamGameChildStatus=DEFFENCE_ATTACK_WITH_TWO_GAME_CHILD_STATUS;
					lastMyTeamGameChildStatusTime=Time.time;
				}
			}
		}else{
			if(Time.time-lastMyTeamGameChildStatusTime>secondsToTryToGetTheBall ){ //belli zaman topu alýyoruz gidiyoruz. eðer bir þey olmuyorsa tekrar eski durumuna dön
				// minMyDist ends as the ball's nearest distance to any jOppCarPlayers car, and
				// minOppDist as its nearest distance to any jCarPlayers car. The 1000 start caps
				// both.
				float minMyDist=1000f;
				float minOppDist=1000f;
				for(int c=0;c<gameGlobals.gCarCount;c++){ //topla olan herkesin topa uzaklýðý
					float dist=Vector3.Distance(ball.transform.position,jOppCarPlayers[c].transform.position);
					if(minMyDist>dist){
						minMyDist=dist;
					}
					
					dist=Vector3.Distance(ball.transform.position,jCarPlayers[c].transform.position);
					if(minOppDist>dist){
						minOppDist=dist;
					}
				}
				if(minOppDist<minMyDist){ //belli zamandýr topu alýyorum, ama kaybediyorum. hýzla eski duruma dön
					// Moving the timer 2 s back keeps the chase and repeats the check after
					// secondsToTryToGetTheBall-2 seconds, or on the next step if that is 2 s or
					// less. Trace: with 3.3 s the next check comes after 1.3 s.
					lastMyTeamGameChildStatusTime=Time.time-2f;
				}else{
					lastMyTeamGameChildStatusTime=Time.time;
					lastMyTeamGameChildStatus=DEFFENCE_MANTOMAN_GAME_CHILD_STATUS;
				}
			}
		}
		
		if(lastMyTeamGameChildStatus==DEFFENCE_MANTOMAN_GAME_CHILD_STATUS){
			// Man-to-man is called with a fixed proportion of 4 and
			// attackDistanceToBallWhileDefence from Start, not with this method's own distance
			// arguments.
			defansManToMan(jCarPlayers,jOppCarPlayers,mineKalePos,4.0f,attackDistanceToBallWhileDefence);
		}else if(lastMyTeamGameChildStatus==DEFFENCE_ATTACK_WITH_ONE_GAME_CHILD_STATUS){
			defansWithAttackToOpp(jCarPlayers,oppJCarPlayers,mineKalePos, oppKalePos, 1);
		}else if(lastMyTeamGameChildStatus==DEFFENCE_ATTACK_WITH_TWO_GAME_CHILD_STATUS){
			defansWithAttackToOpp(jCarPlayers,jOppCarPlayers,mineKalePos, oppKalePos, 2);
		}

	}

	/// <summary>
	/// Differs from defenceMyTeam in two ways: the man-to-man roll is a flat 50%, and the chase
	/// window grows with the time since the opponent last held the ball.
	/// </summary>
	private void defenceOppTeam(JCarPlayer [] jCarPlayers,JCarPlayer [] jOppCarPlayers,Vector3 mineKalePos,Vector3 oppKalePos,float distToKaleProportion,float attackDistance,bool isBallFree){
		if(lastOppTeamGameChildStatus>0){
			lastOppTeamGameChildStatusTime=Time.time;
			if(!isBallFree){
				lastOppTeamGameChildStatus=DEFFENCE_MANTOMAN_GAME_CHILD_STATUS;
			}else{
				lastOppTeamGameChildStatus=DEFFENCE_ATTACK_WITH_ONE_GAME_CHILD_STATUS;
			}
		}else if(lastOppTeamGameChildStatus==DEFFENCE_MANTOMAN_GAME_CHILD_STATUS){
			if(Time.time-lastOppTeamGameChildStatusTime>secondsToDefenceBeforeAttact){ //belli zaman mantoman savunma yaptýktan sonra  saldýr
				if(Random.value<0.5 ){
					lastOppTeamGameChildStatus=DEFFENCE_ATTACK_WITH_ONE_GAME_CHILD_STATUS;
					lastOppTeamGameChildStatusTime=Time.time;
				}else{
					lastOppTeamGameChildStatus=DEFFENCE_ATTACK_WITH_TWO_GAME_CHILD_STATUS;
					lastOppTeamGameChildStatusTime=Time.time;
				}
			}
		}else{
			// Trace: with secondsToTryToGetTheBall 3.3 and 16 s since the opponent last held the
			// ball, the chase lasts 3.3+2 = 5.3 s before the nearest-car check.
			if(Time.time-lastOppTeamGameChildStatusTime> ( secondsToTryToGetTheBall + (Time.time - lastBallInOppTeamTime)/8f ) ){ //belli zaman topu alýyoruz gidiyoruz. eðer bir þey olmuyorsa tekrar eski durumuna dön
				float minMyDist=1000f;
				float minOppDist=1000f;
				for(int c=0;c<gameGlobals.gCarCount;c++){ //topla olan herkesin topa uzaklýðý
					float dist=Vector3.Distance(ball.transform.position,jOppCarPlayers[c].transform.position);
					if(minMyDist>dist){
						minMyDist=dist;
					}
					
					dist=Vector3.Distance(ball.transform.position,jCarPlayers[c].transform.position);
					if(minOppDist>dist){
						minOppDist=dist;
					}
				}
				if(minOppDist<minMyDist){ //belli zamandýr topu alýyorum, ama kaybediyorum. hýzla eski duruma dön
					lastOppTeamGameChildStatusTime=Time.time-2f;
				}else{
					lastOppTeamGameChildStatusTime=Time.time;
					lastOppTeamGameChildStatus=DEFFENCE_MANTOMAN_GAME_CHILD_STATUS;
				}
			}
		}
		
		if(lastOppTeamGameChildStatus==DEFFENCE_MANTOMAN_GAME_CHILD_STATUS){
			defansManToMan(jCarPlayers,jOppCarPlayers,mineKalePos,4.0f,attackDistanceToBallWhileDefence);
		}else if(lastOppTeamGameChildStatus==DEFFENCE_ATTACK_WITH_ONE_GAME_CHILD_STATUS){
			defansWithAttackToOpp(jCarPlayers,jOppCarPlayers,mineKalePos, oppKalePos, 1);
		}else if(lastOppTeamGameChildStatus==DEFFENCE_ATTACK_WITH_TWO_GAME_CHILD_STATUS){
			defansWithAttackToOpp(jCarPlayers,jOppCarPlayers,mineKalePos, oppKalePos, 2);
		}
	}

	/// <summary>
	/// Gets candidate points from AIPositionGenerator and gives each car, in index order, its
	/// nearest unused point. It then overrides targets for pass receivers and the nearest chaser,
	/// and finally decides shot, pass or dribble for a ball holder. The generator must return at
	/// least gCarCount points and no more than four, because of availablePositionsUsed's size and
	/// the unchecked selectedPosIndex.
	/// </summary>
	private void offenceByDividingFieldsToForSquares(float xPercentage, float zPercentage, JCarPlayer [] jCarPlayers,JCarPlayer [] jOppCarPlayers, Vector3 mineKalePos, Vector3 opponentKalePos, bool hasTheBall ,Vector3 leftPos,Vector3 rightPos,Vector3 middlePos,Transform [] siluetObjects, bool isToAttack, bool isToDefans, Vector3 ortaNokta){
		siluetObjects=null;
		int excludeCarIndexForBall=-1;
		int findTheNearestCarToTheBallIndex=-1;
		// With hasTheBall false, findTheNearestCarToThePoint only considers cars whose keeper does
		// not hold the ball.
		if(!hasTheBall){
			findTheNearestCarToTheBallIndex=findTheNearestCarToThePoint(jCarPlayers,ball.transform.position,excludeCarIndexForBall,false);
		}

		Vector3 [] availablePositions=null;
		availablePositions=AIPositionGenerator.calculateAvailablePointsInAssistRectangle(xPercentage,zPercentage,
		                                                                                 ball.transform.position,mineKalePos,opponentKalePos,leftPos, rightPos,middlePos,
		                                                                                 gameGlobals.gCarCount,jCarPlayers,jOppCarPlayers,siluetObjects);

		//bitirirken, topu kim alýyorsa en son onu atakla
		int carIndexHasTheball=-1;
	
		bool[] availablePositionsUsed={false,false,false,false};
		//Pozisyon Seç ve Koss
		for(int goingCarCounter=0;goingCarCounter<gameGlobals.gCarCount;goingCarCounter++){
			int selectedPosIndex=-1;
			float minDist=1000.0f;
			for(int j=0;j<availablePositions.Length;j++){
				float dist=Vector3.Distance(jCarPlayers[goingCarCounter].transform.position,availablePositions[j]);
				if(!availablePositionsUsed[j] && dist<minDist){
					minDist=dist;
					selectedPosIndex=j;
				}
			}
			goToPosition(jCarPlayers[goingCarCounter].myJRouteCar,availablePositions[selectedPosIndex]);
			availablePositionsUsed[selectedPosIndex]=true;
		}
		//topu vururken saðlama al
		for(int c=0;c<gameGlobals.gCarCount;c++){
			jCarPlayers[c].potentialBallAssistedToMe=false;
			if(jCarPlayers[c].myCarBallFrontKeeper.isBallMine){ //topu alan kiþi
				carIndexHasTheball=c;
			}else if(jCarPlayers[c].ballAssistedToMe && Time.time-jCarPlayers[c].ballAssistedTime<=4){
				attackToTheBallDirectly(jCarPlayers[c].myJRouteCar,jOppCarPlayers);
			}else if(c==findTheNearestCarToTheBallIndex){ //topa dokunm mesafesindeki kiþi
				attackToTheBallDirectly(jCarPlayers[c].myJRouteCar,jOppCarPlayers);
			}else{
				jCarPlayers[c].potentialBallAssistedToMe=true;
				jCarPlayers[c].myCarBallFrontKeeper.setTurbo();
			}
		}
		
		// The shoot, pass or dribble decision runs only for a holder whose isMyTeam is false.
		if(carIndexHasTheball!=-1 && jCarPlayers[carIndexHasTheball].isMyTeam==false){ //ben topu aldým isem þutlarým... þutlanmýþ ise de saldýran ekibin topu aldýðý kiþiden gideceðim
			//karar ver þut ya da saðla

			Vector3 targetVectorToShootGoal=opponentKalePos;
			// Above hardDegree 4, the shot target comes from shootTargetControlSmarter using the
			// myKale transforms. Otherwise it is the opponentKalePos passed in.
			if(gameGlobals.hardDegree>4){
				targetVectorToShootGoal=shootTargetControlSmarter( myKale.transform.position,  myKaleZ1.transform.position,  myKaleZ2.transform.position,  myKaleci.transform.position);
			}

			if(shootControl(carIndexHasTheball,jCarPlayers,jOppCarPlayers,mineKalePos,targetVectorToShootGoal,hasTheBall,leftPos,rightPos,middlePos)==false){

				JCarPlayer assistPlayer=findMostPossibleAssistPlayer(jCarPlayers[carIndexHasTheball],jCarPlayers,jOppCarPlayers,carIndexHasTheball,minOppDistanceForAssist,opponentKalePos,isToAttack,isToDefans);
				if(assistPlayer!=null){ //saðlanabilecek birisi var. ona git
					//topu saðlayan kiþiyi bul eðer arkadaþýna kavuþmuþsa kurtul yok ise git					
					giveAssistToPlayerWithoutOppKale(jCarPlayers[carIndexHasTheball], assistPlayer , jOppCarPlayers);
				}else{ //saðlanabilecek birisi yok. þutlama. uzaklýðýna bak. ortaya doðru git
					float distOfKaleToCarIndex=Vector3.Distance(jCarPlayers[carIndexHasTheball].myJRouteCar.transform.position,opponentKalePos);

					// The holder drives straight at the goal only when inside
					// offenceSquaresAttackDistance and a roll below min(0.7,
					// (fieldLength-d)/fieldLength-0.3) succeeds. Trace with fieldLength 100 and d
					// 20: 0.8-0.3 gives a 50% chance.
					if( offenceSquaresAttackDistance>distOfKaleToCarIndex && Random.value<Mathf.Min(0.7f,( fieldLength - distOfKaleToCarIndex )/fieldLength-0.3f) ){ //karþýya öyle bir gelmiþki þut denemesi lazým
						goToPosition(jCarPlayers[carIndexHasTheball].myJRouteCar,opponentKalePos);
					}else if(middlePos.z>jCarPlayers[carIndexHasTheball].myJRouteCar.transform.position.z){//sillyeye git
						goToPosition(jCarPlayers[carIndexHasTheball].myJRouteCar, jCarPlayers[carIndexHasTheball].myJRouteCar.transform.position + jCarPlayers[carIndexHasTheball].myJRouteCar.transform.forward*20 -jCarPlayers[carIndexHasTheball].myJRouteCar.transform.right*4);

					}else{//sillyeye git
						goToPosition(jCarPlayers[carIndexHasTheball].myJRouteCar, jCarPlayers[carIndexHasTheball].myJRouteCar.transform.position + jCarPlayers[carIndexHasTheball].myJRouteCar.transform.forward*20 +jCarPlayers[carIndexHasTheball].myJRouteCar.transform.right*4);
					}
				}
			}
		}
	}

	/// <summary>
	/// Aims at the midpoint between the keeper position and one of Z1 or Z2. It takes Z1's side
	/// when Z1 is more than 1.5 times as far from the keeper as Z2, takes Z2's side in the mirrored
	/// case, and flips a coin otherwise. Trace: keeper 6 from Z1 and 2 from Z2 gives 4 &gt; 2, so
	/// the Z1 midpoint.
	/// </summary>
	private Vector3 shootTargetControlSmarter(Vector3 opponentKalePos,Vector3 opponentKalePosZ1,Vector3 opponentKalePosZ2,Vector3 opponentKaleciPos){
		float minDistOpponentKaleZ1FromKaleci=Vector3.Distance(opponentKaleciPos,opponentKalePosZ1);
		float minDistOpponentKaleZ2FromKaleci=Vector3.Distance(opponentKaleciPos,opponentKalePosZ2);
		Vector3 targetVectorToShootGoal=new Vector3();
		if(minDistOpponentKaleZ1FromKaleci/1.5f>minDistOpponentKaleZ2FromKaleci){
			targetVectorToShootGoal=(opponentKaleciPos+opponentKalePosZ1)/2f;
		}else if(minDistOpponentKaleZ2FromKaleci/1.5f>minDistOpponentKaleZ1FromKaleci){
			
			targetVectorToShootGoal=(opponentKaleciPos+opponentKalePosZ2)/2f;
		}else if(Random.value<0.5f){
			targetVectorToShootGoal=(opponentKaleciPos+opponentKalePosZ1)/2f;
		}else{
			
			targetVectorToShootGoal=(opponentKaleciPos+opponentKalePosZ2)/2f;
		}
		return targetVectorToShootGoal;
	}

	/// <summary>
	/// Returns true only when a shot is actually fired; every refusal returns false so the caller
	/// can try a pass. The opponentKalePos parameter receives the chosen shot target from both
	/// callers.
	/// </summary>
	private bool shootControl(int hasTheBallIndex, JCarPlayer [] jCarPlayers,JCarPlayer [] jOppCarPlayers, Vector3 mineKalePos, Vector3 opponentKalePos, bool hasTheBall ,Vector3 leftPos,Vector3 rightPos,Vector3 middlePos){

		// Shots are blocked for 4 s after gameGlobals.ballRestartTime, with a log line on every
		// refused step.
		if(Time.time- gameGlobals.ballRestartTime <4){
			Debug.Log("shootControlDisable2222 : "+Time.time);
			return false;
		}


		float distOfOppKaleFromBall=Vector3.Distance(ball.transform.position,  opponentKalePos);
		float distOfOppKaleFromMyKale=Vector3.Distance(mineKalePos,  opponentKalePos);
		
		if(jCarPlayers[hasTheBallIndex].isMyTeam==false){ //sadece ben saldýrýyorum
			Vector3 vectorToOppKale=opponentKalePos-jCarPlayers[hasTheBallIndex].transform.position;
			// The vertical component is dropped before normalizing, so the heading is compared
			// against a level direction to the target.
			vectorToOppKale.y=0;
			vectorToOppKale.Normalize();
			
			float angleToOppKaleFromMySight=Vector3.Angle(jCarPlayers[hasTheBallIndex].transform.forward,vectorToOppKale);
			
			float angleIs=7;
			
			if(gameGlobals.hardDegree<=4){
				angleIs=4.5f;
			}else if (gameGlobals.hardDegree>4 && gameGlobals.hardDegree<7){
				angleIs=3.1f;
			}else if (gameGlobals.hardDegree>=7){
				// From hardDegree 7 up, the heading tolerance tightens with distance: 2.6° under
				// 50 units, 2.4° under 75, and 2.1° beyond.
				if(distOfOppKaleFromBall<50){
					angleIs=2.6f;
				}else if(distOfOppKaleFromBall<75){
					angleIs=2.4f;
				}else{
					angleIs=2.1f;
				}
			}
			// Three conditions must hold: the ball within shootDistance of the target, the heading
			// within angleIs, and a roll below min(0.85, 0.2+hardDegree/10). Trace: hardDegree 5
			// gives a 70% roll, and the 0.85 cap applies from 7 up.
			if(distOfOppKaleFromBall<shootDistance && angleToOppKaleFromMySight<angleIs && Random.value<Mathf.Min(0.85f,0.2f+gameGlobals.hardDegree/10f)){
				//güzel pozisyon þutlayalým... bir de þutlanabilecekse þutla
				
				bool canShoot=true;

				// Any car in jOppCarPlayers lying within 1.8° of the holder's heading cancels the
				// shot.
				for(int c=0;c<gameGlobals.gCarCount;c++){
					Vector3 vectorToOppTo=jOppCarPlayers[c].transform.position-jCarPlayers[hasTheBallIndex].transform.position;
					
					vectorToOppTo.Normalize();
					float angleToOpp=Vector3.Angle(jCarPlayers[hasTheBallIndex].transform.forward,vectorToOppTo);
					if(angleToOpp<1.8f){
						canShoot=false;
						break;
					}
				}

				// Teammates are checked the same way, skipping the holder itself.
				for(int c=0;c<gameGlobals.gCarCount;c++){
					if(c==hasTheBallIndex){
						continue;
					}
					Vector3 vectorToOppTo=jCarPlayers[c].transform.position-jCarPlayers[hasTheBallIndex].transform.position;

					vectorToOppTo.Normalize();
					float angleToOpp=Vector3.Angle(jCarPlayers[hasTheBallIndex].transform.forward,vectorToOppTo);
					if(angleToOpp<1.8f){
						canShoot=false;
						break;
					}
				}
				
				
				if(canShoot){
					gameGlobals.isAssistsAvailable=false; //benim takým þutlama hakký kullandý... artýk kimse saðlanamaz
					// Trace of the shot power for gFieldType 2 and hardDegree 5: 0.25+0.08+0.5 =
					// 0.83.
					jCarPlayers[hasTheBallIndex].shootBall(0.25f+0.04f*gameGlobals.gFieldType+0.1f*gameGlobals.hardDegree,0.0f);
					
					return true;
				}
			}
			
		}
		return false;
	}
	
	/// <summary>
	/// Places four points that advance with the ball. Three lie along lanes from ortaNoktaRight,
	/// ortaNoktaLeft and ortaNokta toward the target goal, at the ball's fraction rat1/(rat1+rat2)
	/// of each lane. The fourth lies that same distance back from the goal along the centre lane.
	/// </summary>
	private void offenceContraAttack(JCarPlayer [] jCarPlayers,JCarPlayer [] jOppCarPlayers,Vector3 mineKalePos,Vector3 opponentKalePos,bool hasTheBall,Vector3 leftPos,Vector3 rightPos,Vector3 middlePos, bool isToAttack, bool isToDefans){
		//attack...
		int findTheNearestCarToTheBallIndex=-1;
		if(!hasTheBall){
			findTheNearestCarToTheBallIndex=findTheNearestCarToThePoint(jCarPlayers,ball.transform.position,-1,false);
		}

		Vector3 [] availablePositions=null;

		availablePositions=new Vector3[4];


		float rat1=Vector3.Distance(ball.transform.position, mineKalePos);
		float rat2=Vector3.Distance(ball.transform.position, opponentKalePos);
		Vector3 dif=opponentKalePos - ortaNoktaRight;
		float mag= dif.magnitude;
		dif.Normalize();
		// Trace: a ball 30 from its own goal and 70 from the target gives a fraction of 0.3, so
		// each lane point sits 30% of the way from its start toward the goal.
		availablePositions[0]=ortaNoktaRight + dif* ( rat1/(rat1+rat2) * mag );
		
		dif=opponentKalePos - ortaNoktaLeft;
		mag= dif.magnitude;
		dif.Normalize();
		availablePositions[1]=ortaNoktaLeft + dif * ( rat1/(rat1+rat2) * mag );

		dif=opponentKalePos - ortaNokta.position;
		mag= dif.magnitude;
		dif.Normalize();
		availablePositions[2]= ortaNokta.position + dif * ( rat1/(rat1+rat2) * mag );;

		availablePositions[3]= opponentKalePos - dif * ( rat1/(rat1+rat2) * mag );

		
		//bitirirken, topu kim alýyorsa en son onu atakla
		int carIndexHasTheball=-1;
		
		// Claimed slots are recorded as "_j_" tokens in this string, so each of the four points
		// goes to at most one car, in index order.
		string usedIndexes="";
		//Pozisyon Seç ve Koss
		for(int goingCarCounter=0;goingCarCounter<gameGlobals.gCarCount;goingCarCounter++){
			int selectedPosIndex=-1;
			float minDist=1000.0f;
			for(int j=0;j<availablePositions.Length;j++){
				float dist=Vector3.Distance(jCarPlayers[goingCarCounter].transform.position,availablePositions[j]);
				if(dist<minDist && usedIndexes.IndexOf("_"+j+"_")==-1){
					minDist=dist;
					selectedPosIndex=j;
				}
			}
			usedIndexes+="_"+selectedPosIndex+"_";
			
			goToPosition(jCarPlayers[goingCarCounter].myJRouteCar,availablePositions[selectedPosIndex]);
			
		}
		//topu vururken saðlama al
		for(int c=0;c<gameGlobals.gCarCount;c++){
			jCarPlayers[c].potentialBallAssistedToMe=false;
			if(jCarPlayers[c].ballAssistedToMe && Time.time-jCarPlayers[c].ballAssistedTime<=4){
				attackToTheBallDirectly(jCarPlayers[c].myJRouteCar,jOppCarPlayers);
			}else if(jCarPlayers[c].myCarBallFrontKeeper.isBallMine){ //topu alan kiþi
				carIndexHasTheball=c;
			}else if(c==findTheNearestCarToTheBallIndex){ //topa dokunm mesafesindeki kiþi
				attackToTheBallDirectly(jCarPlayers[c].myJRouteCar,jOppCarPlayers);
			}else{
				jCarPlayers[c].potentialBallAssistedToMe=true;
				jCarPlayers[c].myCarBallFrontKeeper.setTurbo();
			}
		}
		
		if(carIndexHasTheball!=-1 && jCarPlayers[carIndexHasTheball].isMyTeam==false){ //ben topu aldým isem þutlarým... þutlanmýþ ise de saldýran ekibin topu aldýðý kiþiden gideceðim
			//karar ver þut ya da saðla
			Vector3 targetVectorToShootGoal=opponentKalePos;
			if(gameGlobals.hardDegree>4){
				targetVectorToShootGoal=shootTargetControlSmarter( myKale.transform.position,  myKaleZ1.transform.position,  myKaleZ2.transform.position,  myKaleci.transform.position);
			}

			if(shootControl(carIndexHasTheball,jCarPlayers,jOppCarPlayers,mineKalePos,targetVectorToShootGoal,hasTheBall,leftPos,rightPos,middlePos)==false){

				JCarPlayer assistPlayer=findMostPossibleAssistPlayer(jCarPlayers[carIndexHasTheball],jCarPlayers,jOppCarPlayers,carIndexHasTheball,minOppDistanceForAssist,opponentKalePos, isToAttack, isToDefans);
				if(assistPlayer!=null){ //saðlanabilecek birisi var. ona git
					//topu saðlayan kiþiyi bul eðer arkadaþýna kavuþmuþsa kurtul yok ise git					
					giveAssistToPlayerWithoutOppKale(jCarPlayers[carIndexHasTheball], assistPlayer , jOppCarPlayers);
				}else{ //saðlanabilecek birisi yok. þutlama. uzaklýðýna bak. ortaya doðru git
					float distOfKaleToCarIndex=Vector3.Distance(jCarPlayers[carIndexHasTheball].myJRouteCar.transform.position,opponentKalePos);

					// Trace with fieldLength 100, d 25 and offenceContraAttackDistance 28.6: the
					// goal-run chance is min(0.8, 0.75-0.2) = 55%.
					if( offenceContraAttackDistance>distOfKaleToCarIndex && Random.value<Mathf.Min(0.8f,( fieldLength - distOfKaleToCarIndex )/fieldLength-0.2f)  ){ //karþýya öyle bir gelmiþki þut denemesi lazým
						goToPosition(jCarPlayers[carIndexHasTheball].myJRouteCar,opponentKalePos);
					}else if(middlePos.z>jCarPlayers[carIndexHasTheball].myJRouteCar.transform.position.z){//sillyeye git
						// Without a goal run, the holder swerves 16 units to its left when its z
						// is below middlePos.z, or to its right otherwise.
						goToPosition(jCarPlayers[carIndexHasTheball].myJRouteCar,jCarPlayers[carIndexHasTheball].myJRouteCar.transform.position-jCarPlayers[carIndexHasTheball].myJRouteCar.transform.right*16);

					}else{//sillyeye git
						goToPosition(jCarPlayers[carIndexHasTheball].myJRouteCar,jCarPlayers[carIndexHasTheball].myJRouteCar.transform.position+jCarPlayers[carIndexHasTheball].myJRouteCar.transform.right*16);

					}
				}
			}
		}
	}

	/// <summary>
	/// Builds one marking point per opponent car. It starts at the opponent's position, or
	/// 12-2*hardDegree units behind it below hardDegree 5, and moves 1/distToKaleProportion of the
	/// way toward this team's goal. Trace: proportion 4 and a start 40 from the goal give a point
	/// 30 from it.
	/// </summary>
	private void defansManToMan(JCarPlayer [] jCarPlayers,JCarPlayer [] jOppCarPlayers, Vector3 mineKalePos, float distToKaleProportion, float attackDistance){
		Vector3 [] availablePositions=new Vector3[gameGlobals.gCarCount]; //otomatik sýfýrlanýyor nesne ile geldi
		for(int c=0;c<gameGlobals.gCarCount;c++){
			Vector3 posToStartToDefans;
			
			if(gameGlobals.hardDegree<5){
				posToStartToDefans=jOppCarPlayers[c].transform.position-jOppCarPlayers[c].transform.forward*((12-2*gameGlobals.hardDegree));
			}else{
				posToStartToDefans=jOppCarPlayers[c].transform.position;
			}
			availablePositions[c]=posToStartToDefans + (mineKalePos-posToStartToDefans)/distToKaleProportion;	
		}
		int playerIndexAttackToBall=-1;
		string usedIndexes="";
		
		for(int c=0;c<gameGlobals.gCarCount;c++){
			// Cars within attackDistance of the ball chase it instead of claiming a marking point,
			// so their point is left for the remaining cars or stays unmarked.
			if(Vector3.Distance(ball.transform.position,jCarPlayers[c].transform.position)<attackDistance){
				attackToTheBallDirectly(jCarPlayers[c].myJRouteCar,jOppCarPlayers);
			}else{
				int selectedPosIndex=-1;
				float minDist=1000.0f;
				for(int j=0;j<availablePositions.Length;j++){
					float dist=Vector3.Distance(jCarPlayers[c].transform.position,availablePositions[j]);
					if(dist<minDist && usedIndexes.IndexOf("_"+j+"_")==-1){
						minDist=dist;
						selectedPosIndex=j;
					}
				}
				usedIndexes+="_"+selectedPosIndex+"_";
				goToPosition(jCarPlayers[c].myJRouteCar,availablePositions[selectedPosIndex]);
			}
			
		}
	}

	/// <summary>
	/// Picks the one or two cars nearest the ball that are not holding it as chasers, and spreads
	/// everyone over three points between the ball's depth and this team's goal.
	/// </summary>
	private void defansWithAttackToOpp(JCarPlayer [] jCarPlayers,JCarPlayer [] jOppCarPlayers, Vector3 mineKalePos, Vector3 opponentKalePos, int countOfAttackers){
		int carIndex1attackToBall=-1;
		int carIndex2attackToBall=-1;
		if(countOfAttackers>0){
			carIndex1attackToBall=findTheNearestCarToThePoint(jCarPlayers,ball.transform.position,-1,false);
		}
		if(countOfAttackers>1){
			carIndex2attackToBall=findTheNearestCarToThePoint(jCarPlayers,ball.transform.position,carIndex1attackToBall,false);
		}
		
		float distMineKaleFromBall=Vector3.Distance(mineKalePos,ball.transform.position);

		Vector3 [] availablePositions=new Vector3[4];
		float distOfMyKaleToBall=Vector3.Distance(ball.transform.position, mineKalePos);
		float distOfOppKaleToBall=Vector3.Distance(ball.transform.position, opponentKalePos);

		Vector3 dif=mineKalePos-ortaNoktaRight;
		float mag= dif.magnitude;
		dif.Normalize();
		// Each lane point sits at the fraction distOppKale/(distMyKale+distOppKale) from its start
		// toward the own goal, then is moved halfway to the goal. Trace: 30 and 70 give 0.7 along
		// the lane, then 0.85 after averaging.
		availablePositions[0]= ortaNoktaRight + dif * ( distOfOppKaleToBall/(distOfMyKaleToBall+distOfOppKaleToBall) * mag );
		availablePositions[0]=(mineKalePos+availablePositions[0])/2f ;
		
		dif=mineKalePos-ortaNoktaLeft;
		mag= dif.magnitude;
		dif.Normalize();
		availablePositions[1]= ortaNoktaLeft + dif * ( distOfOppKaleToBall/(distOfMyKaleToBall+distOfOppKaleToBall) * mag );
		availablePositions[1]=(mineKalePos+availablePositions[1])/2f ;

		dif=mineKalePos-ortaNokta.position;
		mag= dif.magnitude;
		dif.Normalize();
		availablePositions[2]=ortaNokta.position + dif * ( distOfOppKaleToBall/(distOfMyKaleToBall+distOfOppKaleToBall) * mag );
		availablePositions[2]=(mineKalePos+availablePositions[2])/2f ;

		// The fourth slot duplicates the centre point, so with four cars two of them share it.
		availablePositions[3]=availablePositions[2];

		
		int playerIndexAttackToBall=-1;
		string usedIndexes="";
		
		for(int c=0;c<gameGlobals.gCarCount;c++){
			int selectedPosIndex=-1;
			float minDist=1000.0f;
			for(int j=0;j<availablePositions.Length;j++){
				float dist=Vector3.Distance(jCarPlayers[c].transform.position,availablePositions[j]);
				if(dist<minDist && usedIndexes.IndexOf("_"+j+"_")==-1){
					minDist=dist;
					selectedPosIndex=j;
				}
			}
			usedIndexes+="_"+selectedPosIndex+"_";
			
			goToPosition(jCarPlayers[c].myJRouteCar,availablePositions[selectedPosIndex]);
		}

		// Chasers are re-targeted after the slot loop so their chase overrides the slot. Cars
		// flagged isMyCar keep their slot target.
		for(int c=0;c<gameGlobals.gCarCount;c++){
			if(c==carIndex1attackToBall || c== carIndex2attackToBall){
				if(jCarPlayers[c].isMyCar==false){
					attackToTheBallDirectly(jCarPlayers[c].myJRouteCar,jOppCarPlayers);
				}
			}
		}
	}

	/// <summary>
	/// The default target leads the ball by half its velocity: a velocity of (10,0,0) aims 5 units
	/// ahead. If an opponent holds the ball, the target moves beside that holder. The loop does not
	/// stop at the first holder, so the last one found sets the target.
	/// </summary>
	public void attackToTheBallDirectly(JRouteCar jRouteCar, JCarPlayer [] jOppCarPlayers){
		jRouteCar.myTargetPosition=ball.position+ballRigid.velocity/2f;

		for(int c=0;c<gameGlobals.gCarCount;c++){
			if(jOppCarPlayers[c].myCarBallFrontKeeper.isBallMine){
				// For 2 s after a side choice, the car aims 3 units ahead of and 2 units to the
				// chosen side of the holder.
				if(Time.time-jRouteCar.lastBallFollowerChangeTime<2f ){
					if(jRouteCar.followLeftRight>=0.5){
						jRouteCar.myTargetPosition=jOppCarPlayers[c].myJRouteCar.transform.position+jOppCarPlayers[c].myJRouteCar.transform.forward*3f+jOppCarPlayers[c].myJRouteCar.transform.right*2;						
					}else{
						jRouteCar.myTargetPosition=jOppCarPlayers[c].myJRouteCar.transform.position+jOppCarPlayers[c].myJRouteCar.transform.forward*3f-jOppCarPlayers[c].myJRouteCar.transform.right*2;						
					}
				}else{
					float angleOpp=Vector3.Angle(jOppCarPlayers[c].myJRouteCar.transform.forward,jRouteCar.transform.forward);
					
					Vector3 vectorToPlace=ball.position-jRouteCar.transform.position;
					vectorToPlace.Normalize();
					float angleMy=Vector3.Angle(vectorToPlace,jRouteCar.transform.forward);
					
					// A new side is rolled only when the holder's heading and the car's direction
					// to the ball both lie within 5° of the car's heading. Then the offset is 3
					// units sideways and 2 units ahead, and the 2 s window restarts.
					if( angleOpp<5f && angleMy<5f ){
						jRouteCar.followLeftRight=Random.value;
						if(jRouteCar.followLeftRight>=0.5){
							jRouteCar.myTargetPosition=jOppCarPlayers[c].myJRouteCar.transform.position+jOppCarPlayers[c].myJRouteCar.transform.right*3f+jOppCarPlayers[c].myJRouteCar.transform.forward*2;						
						}else{
							jRouteCar.myTargetPosition=jOppCarPlayers[c].myJRouteCar.transform.position-jOppCarPlayers[c].myJRouteCar.transform.right*3f+jOppCarPlayers[c].myJRouteCar.transform.forward*2;						
						}
						jRouteCar.lastBallFollowerChangeTime=Time.time;
					}
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// The target sits on the goal side of the ball: 3.7 units from it when the ball is more than
	/// 33 units from this goal, and 0.5 units when it is nearer.
	/// </summary>
	public void attackToTheBallInMyField(JRouteCar jRouteCar,Vector3 myTeamKalePos){
		if(Vector3.Distance(ball.transform.position,myTeamKalePos)>33){
			Vector3 targetVector=myTeamKalePos-ball.transform.position;
			targetVector.Normalize();
			jRouteCar.myTargetPosition=ball.transform.position+3.7f*targetVector;
		}else{
			Vector3 targetVector=myTeamKalePos-ball.transform.position;
			targetVector.Normalize();
			jRouteCar.myTargetPosition=ball.transform.position+0.5f*targetVector;
		}
	}
	
	/// <summary>
	/// The target sits 0.7 units behind the ball, on the side away from the opponent goal, so
	/// driving through it pushes the ball toward that goal.
	/// </summary>
	public void attackToTheBallInOppField(JRouteCar jRouteCar, Vector3 oppTeamKalePos){
		Vector3 targetVector=ball.position-oppTeamKalePos;
		targetVector.Normalize();
		jRouteCar.myTargetPosition=ball.position+0.7f*targetVector;
	}
	
	/// <summary>
	/// The target sits a third of the way from the goal to the ball. Trace: a ball 30 units out
	/// gives a point 10 units out.
	/// </summary>
	public void watchTheKale(JRouteCar jRouteCar, Vector3 myTeamKalePos){
		Vector3 targetVector=ball.position-myTeamKalePos;
		jRouteCar.myTargetPosition=myTeamKalePos+targetVector/3.0f;
	}
	
	public void watchTheDefans(JRouteCar jRouteCar,Vector3 myTeamKalePos){
		Vector3 targetVector=ball.position-myTeamKalePos;
		jRouteCar.myTargetPosition=myTeamKalePos+targetVector/3.0f;
		
		
	}
	
	
	/// <summary>
	/// This only writes myTargetPosition; it moves nothing in this method.
	/// </summary>
	public void goToPosition(JRouteCar jRouteCar, Vector3 pos){
		jRouteCar.myTargetPosition=pos;
	}
	
	/// <summary>
	/// Within 20+3*hardDegree units of pos (35 at hardDegree 5), and at most once every 3 s, it
	/// adds 0 to 200 to x and z and clamps the result to the goal x span and the ortaNokta z span.
	/// The shifted point is not stored, so calls in between use the unshifted pos.
	/// </summary>
	public void goToPositionAttackAndRandom(JRouteCar jRouteCar, Vector3 pos){
		float dist=Vector3.Distance(jRouteCar.transform.position,pos);

		if(dist<20+gameGlobals.hardDegree*3 && Time.time-jRouteCar.lastRandomPlaceCaculateTime>3){
			float x=Random.value*200;
			float z= Random.value*200;
			pos.x=pos.x+x;
			pos.z=pos.z+z;

			if(pos.x>opponentKale.transform.position.x){
				pos.x= opponentKale.transform.position.x;
			}else if(pos.x<myKale.transform.position.x){
				pos.x= myKale.transform.position.x;
			}

			if(pos.z<ortaNoktaRight.z){
				pos.z=ortaNoktaRight.z;
			}else if(pos.z>ortaNoktaLeft.z){
				pos.z=ortaNoktaLeft.z;
			}
			
			jRouteCar.lastRandomPlaceCaculateTime=Time.time;
		}
		jRouteCar.myTargetPosition=pos;
	}

	/// <summary>
	/// Skips the holder, any teammate with an opponent within minOppDistance, and teammates removed
	/// by the direction flags. A candidate replaces the best so far only if it is both at a
	/// narrower angle (starting from 50°) and farther away. Trace: A at 30° and 20 units, then B at
	/// 40° and 30 units, leaves A, since 40 is not below 30.
	/// </summary>
	private JCarPlayer findMostPossibleAssistPlayer(JCarPlayer jCarPlayer, JCarPlayer [] jCarPlayers, JCarPlayer [] jOppCarPlayers, int excludeIndex, float minOppDistance,Vector3 oppKale,bool isToAttack,bool isToDefans){
		float maxAngle=50f;
		int assistIndex=-1;
		float maxAssistPlayerDist=0;
		for(int i=0;i<gameGlobals.gCarCount;i++){
			if(i==excludeIndex){
				continue;
			}
			bool isOppTooClose=false;

			for(int j=0;j<gameGlobals.gCarCount;j++){
				if(minOppDistance>Vector3.Distance(jCarPlayers[i].transform.position,jOppCarPlayers[j].transform.position)){
					isOppTooClose=true;
					break;
				}
			}
			if(isOppTooClose){
				continue;
			}

			if(isToAttack){
				if(Vector3.Distance(jCarPlayer.transform.position,oppKale) < Vector3.Distance(jCarPlayers[i].transform.position,oppKale) ){
					continue;
				}
			}else if(isToDefans){
				if(Vector3.Distance(jCarPlayer.transform.position,oppKale) > Vector3.Distance(jCarPlayers[i].transform.position,oppKale) ){
					continue;
				}
			}

			Vector3 vectorToCar=jCarPlayers[i].transform.position-jCarPlayer.myJRouteCar.transform.position;
			float angle=Vector3.Angle(jCarPlayer.transform.forward,vectorToCar);
			float dist=Vector3.Distance(jCarPlayers[i].transform.position,jCarPlayer.transform.position);;
			if(maxAngle>angle && maxAssistPlayerDist < dist){
				maxAssistPlayerDist=dist;
				maxAngle=angle;
				assistIndex=i;
			}
		}
		
		// Returns null when no teammate passes every filter, and callers then dribble instead.
		if(assistIndex==-1){
			return null;
		}else{
			return jCarPlayers[assistIndex];
		}
	}

	public void giveAssistToPlayerWithoutOppKale(JCarPlayer jCarPlayer, JCarPlayer jAssistCarPlayer , JCarPlayer [] jOppCarPlayers){
		// Aims at the receiver plus 1.2 times its speed vector, leading a moving teammate.
		jCarPlayer.myJRouteCar.myTargetPosition=jAssistCarPlayer.transform.position+jAssistCarPlayer.CurrentSpeedVector3*1.2f;
		Vector3 targetVector=jCarPlayer.myJRouteCar.myTargetPosition-jCarPlayer.myJRouteCar.transform.position;
		float angle=Vector3.Angle(jCarPlayer.transform.forward,targetVector);
		
		// For an isMyCar passer nothing is kicked; only the receiver's potential-pass flag follows
		// whether the heading is within 20°.
		if(jCarPlayer.isMyCar){
			if(angle<20){
				jAssistCarPlayer.potentialBallAssistedToMe=true;
			}else{
				jAssistCarPlayer.potentialBallAssistedToMe=false;
			}
		}else if(angle<3.0f){
			// The pass fires only once the heading is within 3°. An opponent nearer than the
			// target and within 95° of the heading switches to the 0.25 second argument and the
			// weaker dist/200 power.
			float dist=Vector3.Distance(jCarPlayer.myJRouteCar.myTargetPosition,jCarPlayer.myJRouteCar.transform.position);
			bool oppExist=false;
			for(int c=0;c<gameGlobals.gCarCount;c++){
				float dist2=Vector3.Distance(jOppCarPlayers[c].transform.position,jCarPlayer.myJRouteCar.transform.position);
				if(dist2<dist){

					Vector3 vectorToCar=jOppCarPlayers[c].transform.position-jCarPlayer.myJRouteCar.transform.position;
					float angle2=Vector3.Angle(jCarPlayer.transform.forward,vectorToCar);
					if(angle2<95){
						oppExist=true;
						break;
					}
				}
			}
			// Trace for a 60-unit pass on gFieldType 2: 0.48 power with no opponent in the way,
			// 0.38 with one. The cap of 100 limits power to 0.67+0.04*gFieldType.
			if(dist>100){
				dist=100;
			}

			// Marking the receiver makes the offence methods send it chasing the ball for the next
			// 4 s.
			jAssistCarPlayer.ballAssistedToMe=true;
			jAssistCarPlayer.ballAssistedTime=Time.time;
			if(oppExist)
				jCarPlayer.shootBall(dist/200+0.04f*gameGlobals.gFieldType, 0.25f);
			else
				jCarPlayer.shootBall(dist/150+0.04f*gameGlobals.gFieldType, 0.0f);

		}
	}

	public void giveAssistToPlayer(JCarPlayer jCarPlayer, JCarPlayer jAssistCarPlayer, Vector3 oppTeamKalePos){
		Vector3 targetVector=new Vector3(0,0,0);
		targetVector=oppTeamKalePos-jAssistCarPlayer.transform.position;
		targetVector.Normalize();
		// Aims 3 units beyond the receiver toward the goal plus 1.5 times its speed, and fires
		// once the heading is within 12-hardDegree degrees, which is 2° at hardDegree 10.
		jCarPlayer.myJRouteCar.myTargetPosition=jAssistCarPlayer.transform.position+3.0f*targetVector+jAssistCarPlayer.CurrentSpeedVector3*1.5f;
		Vector3 vectorToTarget=jCarPlayer.myJRouteCar.myTargetPosition-jCarPlayer.myJRouteCar.transform.position;
		float angle=Vector3.Angle(jCarPlayer.transform.forward,vectorToTarget);
		
		if(jCarPlayer.isMyCar){
			if(angle<20){
				jAssistCarPlayer.potentialBallAssistedToMe=true;
			}else{
				jAssistCarPlayer.potentialBallAssistedToMe=false;
			}
		}else if(angle<12-gameGlobals.hardDegree){
			float dist=Vector3.Distance(jCarPlayer.myJRouteCar.myTargetPosition,jCarPlayer.myJRouteCar.transform.position);
			if(dist>100){
				dist=100;
			}
			jAssistCarPlayer.ballAssistedToMe=true;
			jAssistCarPlayer.ballAssistedTime=Time.time;
			jCarPlayer.shootBall(dist/150+0.04f*gameGlobals.gFieldType, 0.0f);
		}
	}
	
	/// <summary>
	/// Returns the index of the car nearest pos, skipping excludeIndex, or -1 if none qualifies. An
	/// excludeIndex of -1 skips no car.
	/// </summary>
	private int findTheNearestCarToThePoint(JCarPlayer [] jCarPlayers, Vector3 pos, int excludeIndex, bool hasTheBall){
		float minDist=10000.00f;
		int playerIndex=-1;
		for(int i=0;i<gameGlobals.gCarCount;i++){
			if(excludeIndex==i){
				continue;
			}
			// With hasTheBall true every car qualifies; with false, only cars whose keeper does
			// not hold the ball.
			if(hasTheBall ||  jCarPlayers[i].myCarBallFrontKeeper.isBallMine==hasTheBall ){
				float dist=Vector3.Distance(pos,jCarPlayers[i].transform.position);
				if(dist<minDist){
					playerIndex=i;
					minDist=dist;
				}
			}
		}
		return playerIndex;
	}

}
