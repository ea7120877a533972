using System;
using System.Collections.Generic;

using UnityEngine;

public class ChallengeController : Singleton<ChallengeController> {

	public DateTime dateToStartCheckBtn = new DateTime(2016,3,8);

	public AnimationCurve subTaskChanceFactor;
	public AnimationCurve globalTaskChanceFactor;
	public AnimationCurve[] challengeGrovFactors;

	public List<RewardInfo[]> rewardInfo = new List<RewardInfo[]>();

	public ChallengeCheckers.CheckerData challengeData;
	public ChallengeCheckers.SubHelper subHelper = new ChallengeCheckers.SubHelper();

	public int currentBiome = 1;
	public int currentChallengeSkipID = 0;

	List<MainTask> tasks = new List<MainTask>();
	List<SubTask> subTasks = new List<SubTask>();
	Dictionary<int,List<SubTask>> subTasksFormainTask = new Dictionary<int, List<SubTask>>();

	Dictionary<int, Challenge> savedChallenges = new Dictionary<int, Challenge>();
	List<PrevTaskInfo> prevTasks = new List<PrevTaskInfo>();

	MainTask[] tutors = new MainTask[3];

	Dictionary<int,PredefChallange> predefChallenge = new Dictionary<int, PredefChallange>();

	float chanceToGetSubTask;
	float chanceToBeGlobalTask;

	bool isJumping;
	bool isSliding;
	float slideTime;

	AnimationCurve tutorCurve = new AnimationCurve();

	public Challenge challenge{
		get;
		private set;
	}

	string[] landShorts = new string[]{
		null,
		null,
		null,
		"LAVA_SHORT",
		null
	};

	void OnGUI(){
	}
		
	public override void AfterInitInstance ()
	{
		challengeData = default(ChallengeCheckers.CheckerData);
		LoadTasks();
		// Saved state is read only after LoadTasks, since restoring needs the task and subtask
		// lists.
		if(SPlayerPrefs.GetInt("challengeSaved",0)==1){
			DeSerialize();
		}
	}


	#region START

	GameObject TempPauseBtn;

	void Awake(){		
		InitInstance ();
	}

	void Start(){

		TestNotify();

	}

	void TestNotify(){
		Singleton<Notification>.Instance.ClearNotification();

		// Local notifications are requested only from the second session on.
		int sc = PlayerPrefs.GetInt("SessionCount", 0);

		if(sc >= 2){
			Singleton<Notification>.Instance.RequestForLocalNotify();
		}

		List<string> normalStrs = new List<string>();
		// int.Parse throws if the localized count is not a number; strings NOTIFY_1 to
		// NOTIFY_count must exist.
		int count = int.Parse(Singleton<LocalizationController>.Instance.GetStr("NOTIFY_COUNT"));
		for(int i=1; i<=count; i++){
			normalStrs.Add(Singleton<LocalizationController>.Instance.GetStr("NOTIFY_"+i.ToString()));
		}

		Singleton<Notification>.Instance.SetLockRandomStr(normalStrs.ToArray());
		// 172800000 ms is 48 hours.
		Singleton<Notification>.Instance.SetLockNotifyDelay(172800000L);
		Singleton<Notification>.Instance.SheduleOnLockNotification("Spirit Run","Spirit Run","Spirit Run", 7000, 10);
	}

	#endregion	


	//перезапускает текущее челлендж данные (обнуляет счетчики) и трекеры подзадаечу
	public void RestartData(int difficulty){
		// All per-subtask tracker slots are cleared too, so no progress carries into the next
		// challenge.
		challengeData = ChallengeCheckers.EmptyCheckerData;
		foreach(var d in subHelper.subData){
			var ch = d.Value;
			for(int i=0; i<ch.Length; i++){
				ch[i] = ChallengeCheckers.EmptyCheckerData;
			}
		}
		BuildNextChallenge(difficulty);
		Serrialize();
	}


	public void DefaultRewardCallBack(bool isOk){
		//если игрок хотел пропустить задание, может посмотреть видео и задание засчитывается
		//отметка о пропуске устанавливается в 1
		if(isOk){
			// The skip index is clamped to 0..2 so an out-of-range id marks the nearest existing
			// task rather than throwing.
			int challengeSkipID = Mathf.Clamp(currentChallengeSkipID, 0, 2);
            	// Counter is set to the limit so the task reads as done by count as well as by
            	// flag.
            	challenge.tasks[challengeSkipID].counter = challenge.tasks[challengeSkipID].limmit;
            	challenge.tasks[challengeSkipID].isCompleted = true;
            	challenge.isSkiped[challengeSkipID] = 1;
            	// The GUI object is looked up once and cached; if it is missing, SendMessage below
            	// throws.
            	if (!TempPauseBtn) {
                	TempPauseBtn = GameObject.Find("GameGui");
            	}
            	//вызов метода в окне меню паузы
            	TempPauseBtn.SendMessage("EndRewardedCallback");

            	Singleton<ChallengeController>.Instance.Serrialize();
		}
	}

	#region BUILD_CHALLENGE

	//создает пустой челлендж с фиксированной наградой
	Challenge BuildEmptyChallengeWithReward(int diff){
		RewardInfo[] riw;

		if(diff>=rewardInfo.Count){
			riw = new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1)};
		}else{
			riw = rewardInfo[diff];
		}

		Challenge c = new Challenge(diff, riw);
		if(!savedChallenges.ContainsKey(diff)){
			savedChallenges.Add(diff, c);
		}
		return c;
	}
		
	//Создает следующий челлендж
	public Challenge BuildNextChallenge(int diff){
		// The caller's value is offset by 2 before use, so every key below (saved, predefined,
		// reward tier) is this shifted value; passing 5 builds tier 3.
		diff -= 2;
		Challenge c = null;
		//если он уже был создан пытаемся найти его в сохраненных и возвращем
		if(savedChallenges.TryGetValue(diff, out c)){
			return c;
		}

		bool hasPreDef = false;

		MainTask mt1 = null;
		MainTask mt2 = null;
		MainTask mt3 = null;

		PredefChallange pfc;

		//если существует предопределенный челлендж
		//предопределенные челленджи отделены от основного списка с генерацией задач для того что бы иметь возможность отдельно настраивать сложность
		//и не попадать под генерализированные условия окружения  - сложность , число кросс подзадач ,исключения задач... тд..
		if(predefChallenge.TryGetValue(diff,out pfc)){

			// This is the shared Challenge stored in the predefined table, not a copy; its
			// difficulty and task fields are overwritten here.
			c = pfc.challange;
			mt1 = c.task1 != null ?  new MainTask(c.task1) : null;
			mt2 = c.task2 != null ? new MainTask(c.task2) : null;
			mt3 = c.task3 != null ? new MainTask(c.task3) : null;
			c.difficulty = diff;

			//то мы используем эти задачи вместо случайных, но назначаем лимиты и сложность (сложность та же что у обычного сгенерированного челленджа)  но с дополнительными подзадачами
			if(mt1 != null){
				mt1.ClearTmpData();
				mt1.cell = 0;
				mt1.limmit = pfc.task1Limit;
				mt1.isLimmitBuilded = true;
				mt1.isPerSession = pfc.isperSession1;
			}
			if(mt2 != null){
				mt2.ClearTmpData();
				mt2.cell = 1;
				mt2.limmit = pfc.task2Limit;
				mt2.isLimmitBuilded = true;
				mt2.isPerSession = pfc.isperSession2;
			}
			if(mt3 != null){
				mt3.ClearTmpData();
				mt3.cell = 2;
				mt3.limmit = pfc.task3Limit;
				mt3.isLimmitBuilded = true;
				mt3.isPerSession = pfc.isperSession3;
			}
			// A predefined tier is used whole only when all three slots exist; for entries with null
			// second and third tasks the copy made above is kept as the first task and the missing
			// ones are generated below.
			if(mt1 != null && mt2 != null && mt3 != null){
				hasPreDef = true;
				c.task1 = mt1;
				c.task2 = mt2;
				c.task3 = mt3;
				c.tasks = new MainTask[]{mt1,mt2,mt3};
			}
		}
		
		//если это не из списка предопределенных : создает три случайных задачи
		if(!hasPreDef){
			// diff is an int, so if LVL_TO_GROWFACTOR is also an int this is integer division and
			// the curve is sampled only at whole steps.
			chanceToGetSubTask = subTaskChanceFactor.Evaluate(diff/Challenge.LVL_TO_GROWFACTOR);
			chanceToBeGlobalTask = globalTaskChanceFactor.Evaluate(diff/Challenge.LVL_TO_GROWFACTOR);

			if(mt1 == null){
				mt1 = MakeMainTasks(diff);
			}
			if(mt2 == null){
				mt2 = MakeMainTasks(diff);
			}
			if(mt3 == null){
				mt3 = MakeMainTasks(diff);
			}

			//создание уровня наград для челленджа
			RewardInfo[] rf = MakeReward(diff);

			c = new Challenge(diff, mt1,mt2,mt3, rf);
		}



		//устанавливает новый челлендж
		if(challenge == null || challenge.difficulty < c.difficulty){
			challenge = c;
			Serrialize();
		}

		//запоминает челлендж
		savedChallenges.Add(diff, c);
        return c;
    }        

	//создает случайную задачу на основе списка с задачами
	MainTask MakeMainTasks(int diff){
		float r = UnityEngine.Random.Range(0f, 1f);

		int r1 = UnityEngine.Random.Range(0, tasks.Count);
		MainTask ret = tasks[r1];

		//до трех раз выбираем случайную задачу, пока ее шанс не окажется не меньше случайного числа
		for(int i=0; i<3; i++){
			if(ret.chance >= r){
				break;
			}
			r1 = UnityEngine.Random.Range(0, tasks.Count);
			ret = tasks[r1];
		}

		//проверяет была ли такая задача предыдущие 3 раза, что бы не допускать задания рандомного том же типа подряд
		int limiter = 0;
		// Steps to the next task in list order (wrapping to 0) while the type matches any of the
		// last three recorded tasks; capped at 10 passes so it ends even if every type is recent.
		while(true){
			if(++limiter>10){
				break;
			}
			bool done = true;
			// Walks at most the three newest entries of prevTasks; with fewer entries it checks
			// only what exists, and with none nothing is rejected.
			for(int i=prevTasks.Count-1, maxi=prevTasks.Count-1-3; i>maxi && i>=0; i--){
				PrevTaskInfo pt = prevTasks[i];
				if(ret.type == pt.taskType){
					done = false;
					if(++r1>=tasks.Count){
						r1 = 0;
					}
					ret = tasks[r1];
				}
			}
			if(done){
				break;
			}
		}

		// A copy is made so limits, counters and subtask set on it do not change the template in
		// tasks.
		ret = new MainTask(ret);
		List<SubTask> s = subTasksFormainTask[ret.index];
		// rr ranges over 0..s.Count inclusive; the extra value s.Count means no subtask.
		int rr = UnityEngine.Random.Range(0, s.Count+1);		//выбирает метод кросс подзадачи , случайное
		// Tasks counted over the total are never per-session; otherwise per-session is chosen with
		// chance 1 - chanceToBeGlobalTask.
		ret.isPerSession = ret.isAlwaysTotal ? false : (UnityEngine.Random.Range(0,1f)>chanceToBeGlobalTask);

		//если задание можем получить подзаадчу то
		if(UnityEngine.Random.Range(0,1f) <= chanceToGetSubTask){
			//выбирает какя то подзадача
			if(s.Count>0){
				ret.subTask = (rr) == s.Count ? null : s[(rr)];
			}

			int minDiff = -1;
			int maxDiff = -1;

			//выбранная подзадача имеет регалмиентированную сложность (активируется если сложность челленджа подходит под диапазон задачи иначе подзадача - null)
			if(ret.subTask != null){
				minDiff = ret.subTask.minDifficulty;
				maxDiff = ret.subTask.maxDifficulty;
			}
			// Difficulty bounds are exclusive: with minDifficulty 14 the subtask is allowed from
			// diff 15, and with maxDifficulty 70 only below 70; -1 means no bound.
			if( (minDiff>-1 && diff <= minDiff) ||  (maxDiff>-1 && diff >= maxDiff)){
				ret.subTask = null;
			}
		}

		//проверяет была ли задача за предыдущие три раза такогоже типа кросс метода
		limiter = 0;
		while(true){
			if(++limiter>10){
				break;
			}
			bool done = true;
			// This pass scans the whole history except its newest entry, and only once more than
			// three entries are stored.
			for(int i=0; i<prevTasks.Count-1 && prevTasks.Count>3; i++){
				PrevTaskInfo pt = prevTasks[i];
				if(ret.type == pt.taskType){
					var sth = (ret.subTask == null) ? SubTask.Type.TYPE_END : ret.subTask.type;

					int minDiff = -1;
					int maxDiff = -1;
					if(ret.subTask!= null){
						minDiff = ret.subTask.minDifficulty;
						maxDiff = ret.subTask.maxDifficulty;
					}

					//если подзадача равна существующей в списке предыдущих
					//или минимальная сложность для подзадачи не соотвестует сложности задачи из списка возможных подзадач
					//или максимальная сложность для подзадачи не соотвестует сложности задачи из списка возможных подзадач
					if((sth == pt.subType && s.Count>0) ||  (minDiff>-1 && diff <= minDiff) ||  (maxDiff>-1 && diff >= maxDiff)){
						done = false;
						// Cycles rr through 0..s.Count with wrap, where s.Count again means no
						// subtask, so the retry can settle on having none.
						if(++rr>s.Count){
							rr=0;
						}
						ret.subTask = (rr) == s.Count ? null : s[(rr)];
					}

					//шанс что задача равна по типу :одна задача будет общая другая зависимая
					if(UnityEngine.Random.Range(0f,1f) <= (ret.subTask != null ? 1f: 0.5f)){
						if(ret.isPerSession == pt.isPerSession){
							ret.isPerSession = !pt.isPerSession;
						}
					}
				}
			}
			if(done){
				break;
			}
		}

		//если задача всегда считается по общему счетчику - она не зависит от сессии
		if(ret.isAlwaysTotal){
			ret.isPerSession = false;
		}

		//если подзадача определена
		if(ret.subTask != null){
			//определяем параметры сложностри подзадачи
			ret.subTask.MakeRandomValue(diff);
		}

		//запоминаем задачу в предыдущих трех и обрезаем массив до 6 элементов если он больше этого
		prevTasks.Add( new PrevTaskInfo(ret.type, (ret.subTask== null ?  SubTask.Type.TYPE_END : ret.subTask.type), ret.isPerSession));
        if(prevTasks.Count>6){
            prevTasks.RemoveAt(0);
        }

		return ret;
	}
		
	//создает награды для текущего челленджа :фиксированный список есль ограничен сложностью иначе ыерется из списка колязанных
	RewardInfo[] MakeReward(int diff){

		// Tiers below the table size take the fixed reward list; the returned array is shared with
		// rewardInfo, not copied.
		if(diff<rewardInfo.Count){
			return rewardInfo[diff];
		}

        RewardInfo[] ret = null;
        // Past the table, odd tiers above 25 also give gems: 27 and 29 qualify, 26 and 28 get only
        // the multiplier.
        if((diff + 1)%2 == 0 && diff > 25){
            ret = new RewardInfo[] { new RewardInfo(RewardInfo.Type.REWARD_Gems, 1,1),
                new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1)};
        }else{
            ret = new RewardInfo[] { new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1) };
        }
		
        return ret;
	}

	#endregion

	#region COUNT RESULT

	//Подсчитывает результаты на челленджы
	public void UpdateChallange(ref ChallengeCheckers.CheckerData currentData, bool sessionInProgress){
		// Called per frame; with no challenge built nothing is counted.
		if(challenge == null){
			return;
		}
			
		//заполняет информацию в подзадачах 
		FillCheckerData(ref currentData, sessionInProgress);

		//заполняет информацию в задаче
		challenge.task1.CheckTask();
		challenge.task2.CheckTask();
		challenge.task3.CheckTask();
		// The frame data is reset after being merged, so each frame's values are added once.
		currentData = ChallengeCheckers.EmptyCheckerData;
	}

	//сохраняет данные если игрок хаты наград и получил положительные результаты и делается рестарт данных. 
	public void UpdateAndClearData(int diff){
		// Temporary progress is committed before the restart wipes the trackers and builds the
		// next tier.
		challenge.UpdateTmpData();
		RestartData(diff);
	}

	//сбрасывает результаты если во время игры не были набраны пороги и результат после него нужно перенести в общий счетчик
	public void ClearTmpData(){
		challenge.ClearTmpData();
		PlayerPrefs.SetInt("GemBoosterPOP_after",0);
	}

	public void FillCheckerData(ref ChallengeCheckers.CheckerData currentData, bool sessionInProgress){
		// Cells are reassigned each call so each task's subtask tracker index matches its slot
		// 0..2.
		challenge.task1.cell = 0;
		challenge.task2.cell = 1;
		challenge.task3.cell = 2;

		// Tutor counters and animal form are written before the null check below, so they are
		// updated even without a challenge; the task lines above already need a challenge, though.
		challengeData.tutorTask1 += currentData.tutorTask1;
		challengeData.tutorTask2 += currentData.tutorTask2;
		challengeData.tutorTask3 += currentData.tutorTask3;
		challengeData.animalForm = currentData.animalForm;

		if(challenge == null){
			return;
		}

		//если сессия все еще идет сам подсчитывает для дожть и слайдов число использований, так как технически это само можнет быть за 1 кадр
		if(sessionInProgress){
            // A jump counts once on its rising edge, so holding the jump flag over many frames
            // adds one jump.
            if (!isJumping && currentData.isJump){
                isJumping = true;
                ++currentData.jumps;
            }else if(!currentData.isJump){
                isJumping = false;
            }

            // A slide ends after 0.6 s even if the flag stays set, so a held slide longer than
            // that counts again on the next frame.
            if (isSliding) {
                slideTime += Time.deltaTime;
                if (slideTime > 0.6f) {
                    isSliding = false;
                }
            }
            if (!isSliding && currentData.isSlide) {
                slideTime = 0;
                isSliding = true;
                ++currentData.slides;
            }else if (!currentData.isSlide) {
                isSliding = false;
            }

            // Time is counted only when location is at least 1.
            if (currentData.location >= 1) {
                currentData.spendTime += Time.deltaTime;
            }
		}
		// On death the souls collected so far are recorded for the souls-at-death task.
		if(currentData.isDead){
			currentData.soulWhileDead = currentData.collectSouls;
		}

		//обновление текущей информации
		challengeData.Add(ref currentData);
		//и добавление в специальные типы подзадач
        if (currentData.isRun) {
            // Global subtask trackers use slot 0; value-specific subtasks go to their task's cell
            // through _setToSubData.
            subHelper.subData[SubTask.Type.TYPE_SUB_RUN][0].Add(ref currentData);  
        }
        if (currentData.isJump) {
            subHelper.subData[SubTask.Type.TYPE_SUB_JUMP][0].Add(ref currentData);    
        }
        if (currentData.isSlide) {
            subHelper.subData[SubTask.Type.TYPE_SUB_SLIDE][0].Add(ref currentData);    
        }
        if (currentData.isTurn) {
            subHelper.subData[SubTask.Type.TYPE_SUB_TURN][0].Add(ref currentData);    
        }
        if(currentData.animalForm>-1){
            subHelper.subData[SubTask.Type.TYPE_SUB_ANY_ANIM_FORM][0].Add(ref currentData);
            _setToSubData(ref currentData, currentData.animalForm, challenge.task1, SubTask.Type.TYPE_SUB_ANIM_FORM);
            _setToSubData(ref currentData, currentData.animalForm, challenge.task2, SubTask.Type.TYPE_SUB_ANIM_FORM);
            _setToSubData(ref currentData, currentData.animalForm, challenge.task3, SubTask.Type.TYPE_SUB_ANIM_FORM);
		}
		if(currentData.characterType > -1){
			_setToSubData(ref currentData, currentData.characterType, challenge.task1, SubTask.Type.TYPE_SUB_WHILE_CHARACTER);
			_setToSubData(ref currentData, currentData.characterType, challenge.task2, SubTask.Type.TYPE_SUB_WHILE_CHARACTER);
			_setToSubData(ref currentData, currentData.characterType, challenge.task3, SubTask.Type.TYPE_SUB_WHILE_CHARACTER);
		}
        if (currentData.location>-1){
            _setToSubData(ref currentData, currentData.location, challenge.task1, SubTask.Type.TYPE_SUB_WHYLE_LOCATION);
            _setToSubData(ref currentData, currentData.location, challenge.task2, SubTask.Type.TYPE_SUB_WHYLE_LOCATION);
            _setToSubData(ref currentData, currentData.location, challenge.task3, SubTask.Type.TYPE_SUB_WHYLE_LOCATION);
        }
        // Shield time also counts toward the no-limit tracker, besides its own shield tracker.
        if (currentData.isRunNoLimit || currentData.isShild){
            subHelper.subData[SubTask.Type.TYPE_SUB_WHILE_GEM_RUN_NO_LIMIT][0].Add(ref currentData);              
        }
        if (currentData.isMagnet){
            subHelper.subData[SubTask.Type.TYPE_SUB_WHILE_GEM_MAGNET][0].Add(ref currentData);              
        }
        if (currentData.isShild) {
            subHelper.subData[SubTask.Type.TYPE_SUB_WHILE_GEM_SHILD][0].Add(ref currentData); 
        }
        if (currentData.isMonsterBehinde) {
            subHelper.subData[SubTask.Type.TYPE_SUB_WHILE_MONSTER][0].Add(ref currentData);              
        }
		if (currentData.runningSide != 0) {
			_setToSubData(ref currentData, currentData.runningSide, challenge.task1,   SubTask.Type.TYPE_SUB_WHILE_RUN_BY_SIDE);
			_setToSubData(ref currentData, currentData.runningSide, challenge.task2,   SubTask.Type.TYPE_SUB_WHILE_RUN_BY_SIDE);
			_setToSubData(ref currentData, currentData.runningSide, challenge.task3,   SubTask.Type.TYPE_SUB_WHILE_RUN_BY_SIDE);
		}
	}

	#endregion

	#region SAVE_LOAD

	//сохраняет челлендж в PlayerPrefs
	public void Serrialize(){
		if(challenge == null){
			return;
		}

		Debug.Log("ChallengeSerrialize");
		// The saved flag is set first; AfterInitInstance only loads when it is 1.
		SPlayerPrefs.SetInt("challengeSaved",1);
		SPlayerPrefs.SetInt("challengeDiff", challenge.difficulty);
		SPlayerPrefs.SetInt("ri_Size", challenge.rewards.Length);
		// Skip flags and the task history go through PlayerPrefs, the rest through SPlayerPrefs;
		// DeSerialize reads each from the same store.
		PlayerPrefs.SetInt("isSkip0", challenge.isSkiped[0]);
		PlayerPrefs.SetInt("isSkip1", challenge.isSkiped[1]);
		PlayerPrefs.SetInt("isSkip2", challenge.isSkiped[2]);

		var arr =  challenge.rewards;
		int i;
		for( i=0; i<arr.Length; i++){
			var e = arr[i];
			SPlayerPrefs.SetInt("ri_type"+i, (int)e.type);
			SPlayerPrefs.SetInt("ri_power"+i, e.power);
			SPlayerPrefs.SetInt("ri_value"+i, e.value);
		}

		i=0;
		// Assumes tasks holds exactly three entries, matching the three slots DeSerialize reads.
		foreach(var e in challenge.tasks){
			SPlayerPrefs.SetInt("ri_listID"+i, e.index);
			SPlayerPrefs.SetFloat("ri_counter"+i, e.counter);
			SPlayerPrefs.SetFloat("ri_limmit"+i, e.limmit);
			SPlayerPrefs.SetInt("ri_completed"+i, e.isCompleted ? 1 : 0);
			SPlayerPrefs.SetInt("ri_isperSession"+i, e.isPerSession ? 1 : 0);

			SPlayerPrefs.SetFloat("ri_globTmp"+i, e.globTmpCounter);
			// -1 stores "no subtask"; DeSerialize treats any negative id as none.
			SPlayerPrefs.SetInt("ri_subID"+i, e.subTask == null ? -1 : e.subTask.index);
			SPlayerPrefs.SetInt("ri_subValue"+i, e.subTask == null ? -1 : e.subTask.value);
			i++;
		}

		i=0;

		PlayerPrefs.SetInt("prevTasks", prevTasks.Count);
		foreach(var e in prevTasks){
			PlayerPrefs.SetInt("prevTask_ps"+i, e.isPerSession ? 1 : 0);
			PlayerPrefs.SetInt("prevTask_tt"+i, (int)e.taskType);
			PlayerPrefs.SetInt("prevTask_st"+i, (int)e.subType);
			i++;
		}
	}


	/// <summary>
	/// Same setup as the predefined branch of BuildNextChallenge but without cell assignment and
	/// without requiring all three slots; missing slots stay null.
	/// </summary>
	MainTask[] GetPreDefTasks(int diff){
		PredefChallange pfc;

		Challenge c = null;
		MainTask mt1 = null;
		MainTask mt2 = null;
		MainTask mt3 = null;

		//если существует предопределенный челлендж
		//предопределенные челленджи отделены от основного списка с генерацией задач для того что бы иметь возможность отдельно настраивать сложность
		//и не попадать под генерализированные условия окружения  - сложность , число кросс подзадач ,исключения задач... тд..
		if(predefChallenge.TryGetValue(diff,out pfc)){

			c = pfc.challange;
			mt1 = c.task1 != null ?  new MainTask(c.task1) : null;
			mt2 = c.task2 != null ? new MainTask(c.task2) : null;
			mt3 = c.task3 != null ? new MainTask(c.task3) : null;
			c.difficulty = diff;

			//то мы используем эти задачи вместо случайных, но назначаем лимиты и сложность (сложность та же что у обычного сгенерированного челленджа)  но с дополнительными подзадачами
			if(mt1 != null){
				mt1.ClearTmpData();
				mt1.limmit = pfc.task1Limit;
				mt1.isLimmitBuilded = true;
				mt1.isPerSession = pfc.isperSession1;
			}
			if(mt2 != null){
				mt2.ClearTmpData();
				mt2.limmit = pfc.task2Limit;
				mt2.isLimmitBuilded = true;
				mt2.isPerSession = pfc.isperSession2;
			}
			if(mt3 != null){
				mt3.ClearTmpData();
				mt3.limmit = pfc.task3Limit;
				mt3.isLimmitBuilded = true;
				mt3.isPerSession = pfc.isperSession3;
			}
		}

		return new MainTask[]{mt1, mt2, mt3};
	}

	//загружает текущий челлендж из PlayerPrefs
	public void DeSerialize(){		
		int diff = SPlayerPrefs.GetInt("challengeDiff", 0);
		MainTask[] pd = GetPreDefTasks(diff);

		int size = SPlayerPrefs.GetInt("ri_Size", 0);
		RewardInfo[] ri = new RewardInfo[size];			//создает массив для награды соотвесттвующе с размером информации в файле
		int i=0;
		for (i=0; i<size; i++){				//создает информацию о каждой награде
			// The constructor takes value before power here, the reverse of the order they are
			// written in Serrialize.
			ri[i] = new RewardInfo(	(RewardInfo.Type)SPlayerPrefs.GetInt("ri_type"+(i).ToString(), 0),
				SPlayerPrefs.GetInt("ri_value"+(i).ToString(), 0),
				SPlayerPrefs.GetInt("ri_power"+i.ToString(), 0)
			);

		}

		MainTask[] loadedTasks = new MainTask[3];

		for(i=0; i<3; i++){
			var index = SPlayerPrefs.GetInt("ri_listID"+i, 0);
			// A predefined slot keeps its own task; otherwise a copy of the listed template is
			// made so later generation is not affected.
			MainTask m = loadedTasks[i] = (pd[i]!=null ?  pd[i] : new MainTask(tasks[index]));  //не создает new MainTask потому что на его основании можно будет создать новые,  все варианты челленджей есть в списке иначе идет их копирование (new)
			m.counter = SPlayerPrefs.GetFloat("ri_counter"+i);
			m.limmit = SPlayerPrefs.GetFloat("ri_limmit"+i);
			
			m.isPerSession = SPlayerPrefs.GetInt("ri_isperSession"+i, 0) == 1;
			m.isCompleted = SPlayerPrefs.GetInt("ri_completed"+i, 0) == 1;

			m.globTmpCounter = SPlayerPrefs.GetFloat("ri_globTmp"+i);
			m.cell = i;
			// Predefined tasks keep their built-in subtask; only generated ones restore it from
			// the save.
			if(pd[i] == null){
				var subIndex = SPlayerPrefs.GetInt("ri_subID"+i, 0);
				if(subIndex >= 0){
					// The shared SubTask from the list is assigned and its value overwritten, so
					// two tasks with the same subtask id share one value.
					var sb = subTasks[subIndex];
					sb.value = SPlayerPrefs.GetInt("ri_subValue"+i, 0);
					m.subTask = sb;
				}else{
					m.subTask = null;
				}
			}
		}

		//PrevTasks
		var pts = PlayerPrefs.GetInt("prevTasks");
		for(i=0; i<pts; i++){
			PrevTaskInfo pt = new PrevTaskInfo((MainTask.Type)PlayerPrefs.GetInt("prevTask_tt"+i), 
				(SubTask.Type)PlayerPrefs.GetInt("prevTask_st"+i), 
				PlayerPrefs.GetInt("prevTask_ps"+i) == 1
			);
			// History is appended, not replaced, so it assumes prevTasks is still empty on load.
			prevTasks.Add(pt);
		}

		//создает информацию о текущем  челлендже
		challenge = new Challenge(diff, ri);			
		challenge.task1 = loadedTasks[0];
		challenge.task2 = loadedTasks[1];
		challenge.task3 = loadedTasks[2];
		challenge.tasks = new MainTask[]{challenge.task1, challenge.task2, challenge.task3};

		//создает все предыдущие прогрессу челленджи если их нет на их месте пустые челленджи с фиксированной наградой
		for(i=1; i<diff; i++){
			BuildEmptyChallengeWithReward(i);
		}
		// The loaded challenge replaces any entry already built for this tier.
		if(savedChallenges.ContainsKey(diff)){
			savedChallenges[diff] =  challenge;	
		}else{
			savedChallenges.Add(diff, challenge);
		}

		challenge.isSkiped[0] = PlayerPrefs.GetInt("isSkip0", 0);
		challenge.isSkiped[1] = PlayerPrefs.GetInt("isSkip1", 0);
		challenge.isSkiped[2] = PlayerPrefs.GetInt("isSkip2", 0);
	}
	#endregion

	//если подзадача задачи совпадает по типу и значению - данные добавляются в ее счетчик
	void _setToSubData(ref ChallengeCheckers.CheckerData currentData, int value, MainTask task, SubTask.Type type){
		// Value-specific subtasks only count when both type and value match, for example location
		// subtask with value 3 only while location is 3.
		if( task.subTask !=null && task.subTask.type == type && value==task.subTask.value){
			subHelper.subData[type][task.cell].Add(ref currentData);
		}
	}


	//создает список допустимых подзадач для каждой главной задачи и запоминает в словаре где ключом выступает индекс главной задачи
	void MakeSubTasksForMainTaks(){
		foreach(var m in tasks){					
			List<SubTask> arr = new List<SubTask>();
			foreach(var  s in subTasks){
				// A subtask is offered to a main task unless its type is in that task's ignored
				// list.
				int i=m.ignoredSubTask.FindIndex(x => {return x == s.type;});
				if(i<0){
					arr.Add(s);
				}
			}			
			// Add throws if two main tasks share an index, so this must run once per load.
			subTasksFormainTask.Add(m.index, arr);
		}
	}


	struct PrevTaskInfo{
		public MainTask.Type taskType;
		public SubTask.Type subType;
		public bool isPerSession;

		public PrevTaskInfo(MainTask.Type _taskType, SubTask.Type _subType, bool _isPerSession){
			taskType = _taskType;
			subType = _subType;
			isPerSession = _isPerSession;
		}
	}


	struct PredefChallange{
		public Challenge challange;
		public int task1Limit;
		public int task2Limit;
		public int task3Limit;
		public bool isperSession1;
		public bool isperSession2;
		public bool isperSession3;

		public PredefChallange(Challenge challange, int task1Limit, int task2Limit, int task3Limit, bool isperSession1, bool isperSession2,bool isperSession3){
			this.challange = challange;
			this.task1Limit = task1Limit;
			this.task2Limit = task2Limit;
			this.task3Limit = task3Limit;
			this.isperSession1 = isperSession1;
			this.isperSession2 = isperSession2;
			this.isperSession3 = isperSession3;
		}

	}

	//тут создаются все предопределенные задачи челленджей
	#region LOAD_TASKS

	public void LoadTasks(){
		// A flat curve at 1 keeps tutor and special task limits from growing with difficulty.
		tutorCurve.AddKey(new Keyframe(0f, 1f));
		tutorCurve.AddKey(new Keyframe(1f, 1f));

		MainTask m1 = new MainTask(tasks, "ScoreMore"				, Singleton<LocalizationController>.Instance.GetStr("Score {0} Points")		, 	16000f,		challengeGrovFactors[0],	1f,		ChallengeCheckers.CompareType.COMPARE_GREATER, MainTask.Type.TASK_SCORE			, new SubTask.Type[]{SubTask.Type.TYPE_SUB_RUN, SubTask.Type.TYPE_SUB_TURN});
		MainTask m2 = new MainTask(tasks, "DistanceMore"			, Singleton<LocalizationController>.Instance.GetStr("Run {0} Meters")		, 	4500f,		challengeGrovFactors[1],	1f,		ChallengeCheckers.CompareType.COMPARE_GREATER, MainTask.Type.TASK_DISTANCE		, new SubTask.Type[]{SubTask.Type.TYPE_SUB_RUN, SubTask.Type.TYPE_SUB_SLIDE,SubTask.Type.TYPE_SUB_JUMP, SubTask.Type.TYPE_SUB_TURN});
		MainTask m3 = new MainTask(tasks, "SoulMore"				, Singleton<LocalizationController>.Instance.GetStr("Collect {0} Souls")	, 	2800f,		challengeGrovFactors[2],	1f,		ChallengeCheckers.CompareType.COMPARE_GREATER, MainTask.Type.TASK_SOUL			, new SubTask.Type[]{SubTask.Type.TYPE_SUB_RUN,SubTask.Type.TYPE_SUB_TURN});
		MainTask m5 = new MainTask(tasks, "PickUpMore"				, Singleton<LocalizationController>.Instance.GetStr("Gather {0} Pick-ups")	,	15,			challengeGrovFactors[3],	0.4f,	ChallengeCheckers.CompareType.COMPARE_GREATER, MainTask.Type .TASK_PICK_UP		, new SubTask.Type[]{SubTask.Type.TYPE_SUB_RUN, SubTask.Type.TYPE_SUB_JUMP, SubTask.Type.TYPE_SUB_SLIDE, SubTask.Type.TYPE_SUB_TURN, SubTask.Type.TYPE_SUB_WHILE_RUN_BY_SIDE});
		MainTask m10 = new MainTask(tasks,"SpendSoulMore"			, Singleton<LocalizationController>.Instance.GetStr("Spend {0} Souls on Boost"),6000f,		challengeGrovFactors[4],	0.6f,	ChallengeCheckers.CompareType.COMPARE_GREATER, MainTask.Type .TASK_SPEND_SOUL	, new SubTask.Type[]{SubTask.Type.TYPE_SUB_RUN, SubTask.Type.TYPE_SUB_JUMP, SubTask.Type.TYPE_SUB_SLIDE, SubTask.Type.TYPE_SUB_TURN, SubTask.Type.TYPE_SUB_WHILE_GEM_MAGNET, SubTask.Type.TYPE_SUB_WHILE_GEM_SHILD, SubTask.Type.TYPE_SUB_WHILE_GEM_RUN_NO_LIMIT, SubTask.Type.TYPE_SUB_WHILE_MONSTER, SubTask.Type.TYPE_SUB_WHILE_RUN_BY_SIDE, SubTask.Type.TYPE_SUB_WHYLE_LOCATION, SubTask.Type.TYPE_SUB_WHILE_CHARACTER, SubTask.Type.TYPE_SUB_ANIM_FORM});
		MainTask m11 = new MainTask(tasks,"ShardMore"				, Singleton<LocalizationController>.Instance.GetStr("Pick Up {0} Shards")	, 	20,			challengeGrovFactors[5],	1f,		ChallengeCheckers.CompareType.COMPARE_GREATER, MainTask.Type .TASK_SHARDS		, new SubTask.Type[]{SubTask.Type.TYPE_SUB_RUN, SubTask.Type.TYPE_SUB_JUMP, SubTask.Type.TYPE_SUB_SLIDE, SubTask.Type.TYPE_SUB_TURN, SubTask.Type.TYPE_SUB_WHILE_RUN_BY_SIDE});
		MainTask m15 = new MainTask(tasks,"JumpMore"				, Singleton<LocalizationController>.Instance.GetStr("Jump {0} Times")		, 	150,		challengeGrovFactors[5],	1f,		ChallengeCheckers.CompareType.COMPARE_GREATER, MainTask.Type .TASK_JUMP		, new SubTask.Type[]{SubTask.Type.TYPE_SUB_RUN, SubTask.Type.TYPE_SUB_JUMP, SubTask.Type.TYPE_SUB_SLIDE, SubTask.Type.TYPE_SUB_TURN, SubTask.Type.TYPE_SUB_WHILE_RUN_BY_SIDE, SubTask.Type.TYPE_SUB_WHILE_CHARACTER});
		MainTask m17 = new MainTask(tasks,"SlideMore"				, Singleton<LocalizationController>.Instance.GetStr("Slide {0} Times")		, 	200,		challengeGrovFactors[5],	1f,		ChallengeCheckers.CompareType.COMPARE_GREATER, MainTask.Type .TASK_SLIDE		, new SubTask.Type[]{SubTask.Type.TYPE_SUB_RUN, SubTask.Type.TYPE_SUB_JUMP, SubTask.Type.TYPE_SUB_SLIDE, SubTask.Type.TYPE_SUB_TURN, SubTask.Type.TYPE_SUB_WHILE_RUN_BY_SIDE, SubTask.Type.TYPE_SUB_ANIM_FORM});

		m5.isAlwaysTotal = true;
		m10.isAlwaysTotal = true;
		m11.subTaskFactor = 0.15f;
		m5.subTaskFactor = 0.15f;
		m1.isGrowByMultiplier = true;

		tutors[0] = new MainTask(null, "Tutor1", Singleton<LocalizationController>.Instance.GetStr("Learn dodge moves"), 1f, tutorCurve, 1f, ChallengeCheckers.CompareType.COMPARE_GREATER, MainTask.Type.TASK_TUTOR1, new SubTask.Type[]{});
		tutors[1] = new MainTask(null, "Tutor2", Singleton<LocalizationController>.Instance.GetStr("Learn how to collect souls"), 1f, tutorCurve, 1f, ChallengeCheckers.CompareType.COMPARE_GREATER, MainTask.Type.TASK_TUTOR2, new SubTask.Type[]{});
		tutors[2] = new MainTask(null, "Tutor3", Singleton<LocalizationController>.Instance.GetStr("Release your inner beast"), 1f, tutorCurve, 1f, ChallengeCheckers.CompareType.COMPARE_GREATER, MainTask.Type.TASK_TUTOR3, new SubTask.Type[]{});

		tutors[0].isAlwaysTotal = true;
		tutors[1].isAlwaysTotal = true;
		tutors[2].isAlwaysTotal = true;

		new SubTask(subTasks, "RunSubTask"			,	Singleton<LocalizationController>.Instance.GetStr("while running")				,	SubTask.Type.TYPE_SUB_RUN, 						1,		false, 0);
		SubTask subsJump = 
			new SubTask(subTasks, "JumpSubTask"			,	Singleton<LocalizationController>.Instance.GetStr("while jumping")				, SubTask.Type.TYPE_SUB_JUMP,						.1f,			false, 0);
		new SubTask(subTasks, "SlideSubTask"		,	Singleton<LocalizationController>.Instance.GetStr("while sliding")				, SubTask.Type.TYPE_SUB_SLIDE,						.35f,		false, 0);
		new SubTask(subTasks, "TurnSubTask"		,		Singleton<LocalizationController>.Instance.GetStr("while turn")					,	SubTask.Type.TYPE_SUB_TURN,						1,		false, 0);
		new SubTask(subTasks, "MagnetSubTask"		,	Singleton<LocalizationController>.Instance.GetStr("with magnet active")			,	SubTask.Type.TYPE_SUB_WHILE_GEM_MAGNET,				.1f, 	false, 0);
		new SubTask(subTasks, "ShildSubTask"		,	Singleton<LocalizationController>.Instance.GetStr("with shield active")				,	SubTask.Type.TYPE_SUB_WHILE_GEM_SHILD,				.1f, 	false, 0);
		new SubTask(subTasks, "RunNoLimitSubTask"	,	Singleton<LocalizationController>.Instance.GetStr("being immortal")			,	SubTask.Type.TYPE_SUB_WHILE_GEM_RUN_NO_LIMIT, 		.2f, 	false, 0);
		SubTask subsMonster = 
			new SubTask(subTasks, "MonsterSubTask"		,	Singleton<LocalizationController>.Instance.GetStr("with monster behind")		,	SubTask.Type.TYPE_SUB_WHILE_MONSTER,	.1f, 	false, 0);
		SubTaskWhileSide subsSide = 
			new SubTaskWhileSide(subTasks, "SideSubTask"		,	Singleton<LocalizationController>.Instance.GetStr("close to {0} side")	,	SubTask.Type.TYPE_SUB_WHILE_RUN_BY_SIDE,		.2f, 	true, 0);
		new SubTaskLand(subTasks, "LocationSubTask"	,	Singleton<LocalizationController>.Instance.GetStr("being on {0} land")			,	SubTask.Type.TYPE_SUB_WHYLE_LOCATION,		.2f, 	true, 0);
		SubTaskCharacter subCharacter = 
			new SubTaskCharacter(subTasks, "CharacterSubTask"		,	Singleton<LocalizationController>.Instance.GetStr("with character {0}")	,	SubTask.Type.TYPE_SUB_WHILE_CHARACTER, 		1f, 	true, 0);
		new SubTaskAnimal(subTasks, "AnimFormSubTask"	,	Singleton<LocalizationController>.Instance.GetStr("in {0} beast form")			,	SubTask.Type.TYPE_SUB_ANIM_FORM, 		.25f,	true, 0);

		subsMonster.minDifficulty = 14;
		subsJump.minDifficulty = 25;
		subCharacter.minDifficulty = 15;
		subsSide.maxDifficulty = 70;



		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_Gems, 1,5)});
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_PickUp, 4,1)});
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_BoostLevel, 1,1)});
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_CollectedSoulValue, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_BoostLevel, 1,1), new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_PickUp, 2,1), new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_BoostLevel, 1,1), new RewardInfo(RewardInfo.Type.REWARD_PickUp, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_PickUp, 3,1), new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1), new RewardInfo(RewardInfo.Type.REWARD_PickUp, 4,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_BoostLevel, 1,1), new RewardInfo(RewardInfo.Type.REWARD_PickUp, 2,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_BoostLevel, 1,1), new RewardInfo(RewardInfo.Type.REWARD_PickUp, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1), new RewardInfo(RewardInfo.Type.REWARD_CollectedSoulValue, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_BoostLevel, 1,1), new RewardInfo(RewardInfo.Type.REWARD_PickUp, 3,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_PickUp, 2,1), new RewardInfo(RewardInfo.Type.REWARD_PickUp, 4,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_CollectedSoulValue, 1,1), new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_PickUp, 1,1), new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_PickUp, 3,1), new RewardInfo(RewardInfo.Type.REWARD_CollectedSoulValue, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_PickUp, 2,1), new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_PickUp, 4,1), new RewardInfo(RewardInfo.Type.REWARD_PickUp, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_PickUp, 3,1), new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_PickUp, 2,1), new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_PickUp, 1,1), new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_PickUp, 4,1), new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_PickUp, 3,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_CollectedSoulValue, 1,1), new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_Gems, 1,1) });
		rewardInfo.Add(new RewardInfo[]{new RewardInfo(RewardInfo.Type.REWARD_Multiplier, 1,1) });

		// Must run after all subtasks are created; the special subtasks made below are added to
		// subTasks later and so never enter these lists.
		MakeSubTasksForMainTaks();

		// Keys are the shifted tier from BuildNextChallenge; tiers without an entry are generated
		// randomly, and an entry with only task1 gets its other two tasks generated.
		predefChallenge[0] = new PredefChallange(new Challenge(0, tutors[0], tutors[1], tutors[2],rewardInfo[0]), 1,1,1, false,false, false);
		predefChallenge[1] = new PredefChallange(new Challenge(1, MakeRitchLandForm("REACH_MOUNT",2), m1,m3,rewardInfo[1]), 1, 6000,100, false, false, false);
		predefChallenge[2] = new PredefChallange(new Challenge(2, m11, m3,m2,rewardInfo[2]), 5, 500,1000, false, false, false);
		predefChallenge[3] = new PredefChallange(new Challenge(3, m10, m1,m3,rewardInfo[3]), 500, 60000,350, false, false, true);
		predefChallenge[4] = new PredefChallange(new Challenge(4, MakeKeepAnimForm(20, true), m2,m1,rewardInfo[4]), 20,800,40000, true,true, true);
		predefChallenge[5] = new PredefChallange(new Challenge(5, m10, m3,m2,rewardInfo[5]), 500,750,1000, false, false, false);
		predefChallenge[6] = new PredefChallange(new Challenge(6, m11, m1,m3,rewardInfo[6]), 7, 75000,400, false, false, true);
		predefChallenge[7] = new PredefChallange(new Challenge(7, m10, MakeRitchLandForm("REACH_LAVA",3),m3,rewardInfo[7]), 750, 1,900, false, false, false);
		predefChallenge[8] = new PredefChallange(new Challenge(8, MakeKeepAnimForm(40, true), m2,MakeRitchLandForm("REACH_SNOW",4),rewardInfo[8]), 40, 1500,1, false, true, false);
		// These single-task entries have only task1 set: BuildNextChallenge keeps it as the first
		// task and generates the other two; on load GetPreDefTasks keeps the same first slot.
		predefChallenge[14] = new PredefChallange(new Challenge(14, MakeSoulWhileDead(SubTask.Type.TYPE_END), null, null,rewardInfo[0]), 10,0,0, false, false,false);
		predefChallenge[22] = new PredefChallange(new Challenge(22, MakeSoulWhileDead(SubTask.Type.TYPE_END), null, null,rewardInfo[0]), 10,0,0, true,true,true);
		predefChallenge[39] = new PredefChallange(new Challenge(39, MakeSoulWhileDead(SubTask.Type.TYPE_END), null, null,rewardInfo[0]), 200,0,0, false, false,false);
		predefChallenge[69] = new PredefChallange(new Challenge(69, MakeSoulWhileDead(SubTask.Type.TYPE_SUB_WHILE_MONSTER), null, null,rewardInfo[0]), 50,0,0, false, false, false);
		predefChallenge[27] = new PredefChallange(new Challenge(27, MakeKeepAnimForm(30, true), null, null,rewardInfo[0]), 30,0,0, true, false, false);
		predefChallenge[28] = new PredefChallange(new Challenge(28, MakeGemsUsed(), null, null,rewardInfo[0]), 3,0,0, false, false, false);
	    predefChallenge[48] = new PredefChallange(new Challenge(48, MakeGemsUsed(), null, null, rewardInfo[0]), 3, 0, 0, true, true, true);
	    predefChallenge[78] = new PredefChallange(new Challenge(78, MakeGemsUsed(), null, null, rewardInfo[0]), 6, 0, 0, false, false, false);
	    predefChallenge[98] = new PredefChallange(new Challenge(98, MakeGemsUsed(), null, null, rewardInfo[0]), 6, 0, 0, true, true, true);

	}


	MainTask MakeKeepAnimForm(int time, bool isPerSession){
		var task = new MainTask(null, "DistanceMore",  Singleton<LocalizationController>.Instance.GetStr("Keep animal form {0}s"), time, tutorCurve, 1f, ChallengeCheckers.CompareType.COMPARE_GREATER, MainTask.Type.TASK_WHILE_TIME, new SubTask.Type[]{});
		// Value 0 with the any-form type; this tracker is filled whenever any animal form is
		// active.
		var sub = new SubTask(subTasks, "TMP_LocationSubTask",  string.Empty, SubTask.Type.TYPE_SUB_ANY_ANIM_FORM, 1, true, 0);
		sub.value = 0;
		task.isPerSession = isPerSession;
		task.subTask = sub;
		return task;
	}

	MainTask MakeRitchLandForm(string landStr ,int land){
		var task = new MainTask(null, "RichMore", Singleton<LocalizationController>.Instance.GetStr(landStr), 1f, tutorCurve , 1, ChallengeCheckers.CompareType.COMPARE_GREATER, MainTask.Type.TASK_DISTANCE, new SubTask.Type[]{});
		var sub = new SubTask(subTasks, "TMP_LocationSubTask", string.Empty, SubTask.Type.TYPE_SUB_WHYLE_LOCATION, 1,true, 0);
		// landShorts is indexed by land, so land must be 0..4; only index 3 has a short message.
		if(landShorts[land] != null){
			task.shortMessage = Singleton<LocalizationController>.Instance.GetStr(landShorts[land]);
		}
		sub.value = land;
		task.isAlwaysTotal = true;
		task.subTask = sub;
		return task;
	}

	MainTask MakeGemsUsed(){
	    var task = new MainTaskGemsUsed(null, "GemsUseMore", Singleton<LocalizationController>.Instance.GetStr("Boost your beast with {0} gems"), 1f, tutorCurve, 1, ChallengeCheckers.CompareType.COMPARE_GREATER, MainTask.Type.TASK_GEMS_USE,
	        new SubTask.Type[]
	        {
	            SubTask.Type.TYPE_SUB_RUN, SubTask.Type.TYPE_SUB_JUMP, 
                SubTask.Type.TYPE_SUB_SLIDE, SubTask.Type.TYPE_SUB_TURN, SubTask.Type.TYPE_SUB_WHILE_GEM_MAGNET, 
                SubTask.Type.TYPE_SUB_WHILE_GEM_SHILD, SubTask.Type.TYPE_SUB_WHILE_GEM_RUN_NO_LIMIT, 
                SubTask.Type.TYPE_SUB_WHILE_MONSTER, SubTask.Type.TYPE_SUB_WHILE_RUN_BY_SIDE, 
                SubTask.Type.TYPE_SUB_WHYLE_LOCATION, SubTask.Type.TYPE_SUB_WHILE_CHARACTER, SubTask.Type.TYPE_SUB_ANIM_FORM
	        });
	    return task;
	} 

	MainTask MakeSoulWhileDead(SubTask.Type subTaskType = SubTask.Type.TYPE_END){
		var task = new MainTask(null, "SoulWhileDeadMore", Singleton<LocalizationController>.Instance.GetStr("Collect {0} souls at the time of death"), 1f, tutorCurve , 1, ChallengeCheckers.CompareType.COMPARE_GREATER, MainTask.Type.TASK_SOUL_WHILE_FALL, new SubTask.Type[]{SubTask.Type.TYPE_SUB_RUN, SubTask.Type.TYPE_SUB_JUMP, SubTask.Type.TYPE_SUB_SLIDE, SubTask.Type.TYPE_SUB_TURN, SubTask.Type.TYPE_SUB_WHILE_GEM_MAGNET, SubTask.Type.TYPE_SUB_WHILE_GEM_SHILD, SubTask.Type.TYPE_SUB_WHILE_GEM_RUN_NO_LIMIT, SubTask.Type.TYPE_SUB_WHILE_MONSTER, SubTask.Type.TYPE_SUB_WHILE_RUN_BY_SIDE, SubTask.Type.TYPE_SUB_WHYLE_LOCATION, SubTask.Type.TYPE_SUB_WHILE_CHARACTER, SubTask.Type.TYPE_SUB_ANIM_FORM});
		if(subTaskType != SubTask.Type.TYPE_END){
			// Takes the first subtask of the requested type from the shared list; TYPE_END means
			// none.
			foreach(var s in subTasks){
				if(s.type == subTaskType){
					task.subTask = s;
					break;
				}
			}
		}
		return task;
	}
	#endregion

}
