/*
 * Drives the mission for the current level. Start takes LevelManegs.Levelindex as the mission,
 * shows the jungle for even indexes and the city for odd ones, places the player, sets the mission
 * text and activates the objects of objective 0. Other scripts report through instance.
 * EnemyKilled counts down the kills of a kill objective and then calls Progressed. Progressed
 * clears the current objective, starts the next one and updates the counter until the kill budget
 * from totalenemies runs out; the call after that reports success to GameManager.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Object enabled when its objective starts and, if flagged, disabled when the objective is
/// cleared.
/// </summary>
[System.Serializable]
public class AssociateObject
{
    public bool DeActivateAfterCompletion = false;
    public GameObject AssociatedObject;
}
/// <summary>
/// For kill objectives, the number of associated objects is the number of kills needed.
/// </summary>
[System.Serializable]
public class Objective
{
    public ObjectiveTypes ObjectiveType;
    public AssociateObject[] AssociatedObjects;

}
[System.Serializable]
public class Mission
{
    public Objective[] Objectives;

}
/// <summary>
/// Spawn transform for one level; only its position and rotation are copied to the player.
/// </summary>
[System.Serializable]
public class PlayerPositions{
    public Transform p_transform;
}
public class ObjectivesHandler : MonoBehaviour
{
    public static ObjectivesHandler instance;
    public GameObject GameCanvas;
    public GameObject Player;
    public GameObject JungleEnv;
    public GameObject CityEnv;
    /// <summary>
    /// Kill budget for each mission, indexed by mission.
    /// </summary>
    public int[] totalenemies;
   public PlayerPositions[] player_pos;
    public Text missiontext;
    public Text enemycount;
    public Mission[] AllMissions;
    int CurrentMission;
    int CurrentObjective;
    int enemies;
    int TotalEnemies;
    int TotalEnemiesShown;
    int KillsShown;
    void Awake()
    {
    }
   
    void Start()
    {
        // Assigned in Start, so other scripts can use it only after this Start has run.
        instance = this;
        CurrentMission = LevelManegs.Levelindex;
        CurrentObjective = 0;
        if (LevelManegs.Levelindex % 2 == 0)
        {
            JungleEnv.SetActive(true);
            CityEnv.SetActive(false);
        }
        else
        {
            JungleEnv.SetActive(false);
            CityEnv.SetActive(true);
        }
        TotalEnemies = totalenemies[CurrentMission];
        // Example: a totalenemies entry of 4 gives a budget of 4 and the label "0 / 5". Four
        // Progressed calls raise the label to "4 / 5" and bring the budget to 0, and the fifth
        // call reports success through OnSucessAfter(3).
        TotalEnemiesShown = totalenemies[CurrentMission] + 1;
            
        InitMission(CurrentMission);
        mission_starter();
        enemycount.text = "0 / " + TotalEnemiesShown;

    }
    public void InitMission(int index)
    {
        // An out-of-range index keeps the current mission.
        if (index < AllMissions.Length && index >= 0)
        {
            CurrentMission = index;
        }

        // A length is never negative, so InitObjective runs on every call.
        if (AllMissions[CurrentMission].Objectives.Length >= 0)
        {

            InitObjective(CurrentObjective);
        }


    }
    public void InitObjective(int index)
    {
        // An out-of-range index, such as one past the last objective, activates nothing and keeps
        // CurrentObjective, but level_starter still runs. Null entries are skipped.
        if (index < AllMissions[CurrentMission].Objectives.Length && index >= 0)
        {
            CurrentObjective = index;
            for (int i = 0; i < AllMissions[CurrentMission].Objectives[index].AssociatedObjects.Length; i++)
            {
                if (AllMissions[CurrentMission].Objectives[index].AssociatedObjects[i].AssociatedObject)
                    AllMissions[CurrentMission].Objectives[index].AssociatedObjects[i].AssociatedObject.SetActive(true);
            }

            if (AllMissions[CurrentMission].Objectives[index].ObjectiveType == ObjectiveTypes.kill)
            {
                // Objectives that are not kill objectives leave enemies at its previous value.
                enemies = AllMissions[CurrentMission].Objectives[index].AssociatedObjects.Length;
            }
        }
        level_starter();
    }
    public void ClearObjective(int index)
    {
        // Only entries flagged DeActivateAfterCompletion are hidden; the rest stay active.
        if (index >= AllMissions[CurrentMission].Objectives.Length)
        {
            return;
        }
        else if (index >= 0)
        {
            for (int i = 0; i < AllMissions[CurrentMission].Objectives[index].AssociatedObjects.Length; i++)
            {
                if (AllMissions[CurrentMission].Objectives[index].AssociatedObjects[i].AssociatedObject && AllMissions[CurrentMission].Objectives[index].AssociatedObjects[i].DeActivateAfterCompletion)
                    AllMissions[CurrentMission].Objectives[index].AssociatedObjects[i].AssociatedObject.SetActive(false);
            }
        }
    }
    public void Progressed()
    {
        if(TotalEnemies == 0){
            print("progressed");
            GameManager.instance.OnSucessAfter(3);
        }else{
        TotalEnemies--;
        print("progressed0");
        ClearObjective(CurrentObjective);
        InitObjective(CurrentObjective + 1);
        KillsShown++;
        enemycount.text = KillsShown+" / "+TotalEnemiesShown;
        }
        
    }
    public void EnemyKilled()
    {
        // Example: a kill objective with three objects progresses on the third call. When no later
        // objective resets the count, it stays at or below zero and every further kill calls
        // Progressed again.
        enemies--;
        if (enemies <= 0)
        {
            Progressed();
        }
    }
    void level_starter(){
        if(CurrentObjective == 0 && CurrentMission == 0){
        }
    }
    /// <summary>
    /// Levels 0 to 7 each use their own spawn point, while levels 8 and above share spawn point 8,
    /// so player_pos needs at least nine entries for those levels. A negative index matches no
    /// branch.
    /// </summary>
    void mission_starter(){
        if(LevelManegs.Levelindex == 0){
            setplayer_postion(0);
            missiontext.text = "Go & Hunt Every Last One Or Die Trying ....";
        }
        else if(LevelManegs.Levelindex == 1){
            setplayer_postion(1);
            missiontext.text = "Kill All the Monsters Destroying this City ...";
        }
         else if(LevelManegs.Levelindex == 2){
             setplayer_postion(2);
         missiontext.text = "Hunt these creatures to save yourself ...";
        }
         else if(LevelManegs.Levelindex == 3){
             setplayer_postion(3);
         missiontext.text = "Kill Or Die here...";
         }
         else if(LevelManegs.Levelindex == 4){
             setplayer_postion(4);
         missiontext.text = "Go & Hunt Every Last One Or Die Trying ....";
     }
     else if(LevelManegs.Levelindex == 5){
         setplayer_postion(5);
         missiontext.text = "Kill All the Monsters Destroying this City ...";
    }
     else if(LevelManegs.Levelindex == 6){
         setplayer_postion(6);
         missiontext.text = "Hunt these creatures to save yourself ...";
    }
     else if(LevelManegs.Levelindex == 7){
         setplayer_postion(7);
         missiontext.text = "Kill Or Die here...";
    }
     else if(LevelManegs.Levelindex >= 8){
         setplayer_postion(8);
         missiontext.text = "Just Hunt them down...";
    }

   

    }
    void setplayer_postion(int level){
        Player.transform.position = player_pos[level].p_transform.position;
        Player.transform.eulerAngles = player_pos[level].p_transform.eulerAngles;
    }
}
