/*
 * Spawns and respawns the props, people, animals, trucks and wolves of the stadium or city level,
 * and tracks what the player hit. GameStart clears every list and starts one spawn coroutine per
 * prefab for the current environment; each spawned object is named by its prefab index, and most
 * are added to EventManager.ActiveObjects. Hit objects are queued through the Add methods, and
 * Update respawns each one once the player's animal is 20 or more units from it. The created lists
 * keep at most one live instance per index for footballs, cheerleaders, tyres, vehicles and
 * people.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObJectHandler : MonoBehaviour
{
    public static ObJectHandler instance;
    public GameObject _Crate;
    public GameObject _CoinCrate;
    public GameObject _Barrel;
    public GameObject[] _Player;

    public GameObject[] _Football;
    public GameObject[] _RunningPpl;
    /// <summary>
    /// Each _Created list holds the live instance for each prefab index; a new instance whose name
    /// is already listed is destroyed.
    /// </summary>
    public List<GameObject> _CreatedFootball;
    public GameObject[] _CheerLeader;
    public List<GameObject> _CreatedCheerLeader;
    public GameObject _hiddenObject;
    public GameObject[] _Tyre;
    public List<GameObject> _CreatedTyre;
    public GameObject[] _Vlc;
    public List<GameObject> _CreatedVlc;
    public GameObject[] _Ppl;
    public List<GameObject> _CreatedPpl;
    public GameObject[] _Animal;
    public GameObject[] _Truck;
    /// <summary>
    /// The one truck alive at a time; each Createtruck call replaces it.
    /// </summary>
    private GameObject mgTruck;
    /// <summary>
    /// Hit objects waiting for the player to move away before they respawn.
    /// </summary>
    public List<GameObject> _HittedPpl;
    public List<GameObject> _HittedRunningPpl;

    public List<GameObject> _HittedCheerLeader;

    public List<GameObject> _Hittedplayer;

    public List<GameObject> _HittedAnimal;

    public GameObject _StadiumWolf;
    public GameObject _CityWolf;

    /// <summary>
    /// Last wolves made by GenerateWolf, destroyed before the next ones are made.
    /// </summary>
    GameObject _StadiumWolfClone;
    GameObject _CityWolfClone;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Handlers are subscribed in Start, so events raised before this object's Start are not
        // seen.
        EventManager.GameStart += GameStart;
        EventManager.GameOver += GameOver;
        EventManager.Home += Home;
    }

    // Update is called once per frame
    void Update()
    {
        // Each hit list is scanned every frame against GameManager's current animal; 20 units or
        // more away triggers a respawn with delay 0.
        if (_HittedPpl.Count > 0)
        {
            for (int i = 0; i < _HittedPpl.Count; i++)
            {
                if (Vector3.Distance(_HittedPpl[i].transform.position, GameManager.instance._AnimalObj.transform.position) >= 20)
                {

                    // int.Parse reads back the prefab index that CreatePpl wrote into the name; a
                    // name that isn't a number throws here.
                    StartCoroutine(CreatePpl(int.Parse(_HittedPpl[i].name), 0, _HittedPpl[i]));
                    // Removing at i shifts the next element into i, which the loop then passes
                    // over until the next frame.
                    _HittedPpl.Remove(_HittedPpl[i]);
                }
            }
        }
        if (_HittedRunningPpl.Count > 0)
        {
            for (int i = 0; i < _HittedRunningPpl.Count; i++)
            {
                if (Vector3.Distance(_HittedRunningPpl[i].transform.position, GameManager.instance._AnimalObj.transform.position) >= 20)
                {

                    // Running people and players are reused rather than replaced, so the same
                    // object is passed in and reset.
                    StartCoroutine(CreateRunningPpl(_HittedRunningPpl[i], 0));
                    _HittedRunningPpl.Remove(_HittedRunningPpl[i]);
                }
            }
        }
        if (_HittedCheerLeader.Count > 0)
        {
            for (int i = 0; i < _HittedCheerLeader.Count; i++)
            {
                if (Vector3.Distance(_HittedCheerLeader[i].transform.position, GameManager.instance._AnimalObj.transform.position) >= 20)
                {

                    StartCoroutine(CreateCheerLeader(int.Parse(_HittedCheerLeader[i].name), 0, _HittedCheerLeader[i]));
                    _HittedCheerLeader.Remove(_HittedCheerLeader[i]);
                }
            }
        }
        if (_Hittedplayer.Count > 0)
        {
            for (int i = 0; i < _Hittedplayer.Count; i++)
            {
                if (Vector3.Distance(_Hittedplayer[i].transform.position, GameManager.instance._AnimalObj.transform.position) >= 20)
                {

                    StartCoroutine(CreatePlayer(_Hittedplayer[i], 0));
                    _Hittedplayer.Remove(_Hittedplayer[i]);
                }
            }
        }
        if (_HittedAnimal.Count > 0)
        {
            for (int i = 0; i < _HittedAnimal.Count; i++)
            {
                if (Vector3.Distance(_HittedAnimal[i].transform.position, GameManager.instance._AnimalObj.transform.position) >= 20)
                {

                    // CreateAnimal names its copies by index too, so the parse yields the prefab
                    // to copy again.
                    StartCoroutine(CreateAnimal(int.Parse(_HittedAnimal[i].name), 0, _HittedAnimal[i]));
                    _HittedAnimal.Remove(_HittedAnimal[i]);
                }
            }
        }
    }

    /// <summary>
    /// Only empties the lists; no object is destroyed or deactivated here.
    /// </summary>
    void GameOver()
    {

        _CreatedPpl.Clear();
        _HittedAnimal.Clear();
        _CreatedCheerLeader.Clear();
        _CreatedTyre.Clear();
        _CreatedVlc.Clear();
        _CreatedFootball.Clear();
        _HittedPpl.Clear();
        _HittedCheerLeader.Clear();
        _Hittedplayer.Clear();
        _HittedRunningPpl.Clear();
    }

    /// <summary>
    /// Clears only the hit queues, so pending respawns are dropped while the created lists stay as
    /// they are.
    /// </summary>
    void Home()
    {
        _HittedPpl.Clear();
        _HittedCheerLeader.Clear();
        _Hittedplayer.Clear();
        _HittedAnimal.Clear();
        _HittedRunningPpl.Clear();
    }

    void GameStart()
    {
        // GenerateWolf runs first and reads the environment type itself, replacing any wolf left
        // from before.
        GenerateWolf();
        // Lists are emptied before spawning so the duplicate checks compare only against this
        // round's instances.
        _HittedPpl.Clear();
        _CreatedPpl.Clear();
        _CreatedCheerLeader.Clear();
        _CreatedTyre.Clear();
        _CreatedVlc.Clear();
        _CreatedFootball.Clear();
        _HittedCheerLeader.Clear();
        _Hittedplayer.Clear();
        _HittedAnimal.Clear();
        _HittedRunningPpl.Clear();

        // The two environment checks are separate ifs; any other environment value spawns nothing
        // here.
        if (GameManager.instance._eEnvironmentType == eEnvironMentType.STADIUM)
        {
            for (int i = 0; i < _Football.Length; i++)
            {
                // Delay 0 and no object to destroy: a first spawn for each prefab index.
                StartCoroutine(CreateFootball(i, 0, null));
            }
            StartCoroutine(CreateCrate(0, null));
            StartCoroutine(CreateCoinCrate(0, null));
            StartCoroutine(CreateBarrel(0, null));
            StartCoroutine(CreateHiddenObject(0, null));
            for (int i = 0; i < _CheerLeader.Length; i++)
            {
                StartCoroutine(CreateCheerLeader(i, 0, null));
            }
        }
        if (GameManager.instance._eEnvironmentType == eEnvironMentType.CITY)
        {
            for (int i = 0; i < _Tyre.Length; i++)
            {
                StartCoroutine(CreateTyreObject(i, 0, null));
            }
            for (int i = 0; i < _Vlc.Length; i++)
            {
                StartCoroutine(CreateVlcObject(i, 0, null));
            }
            for (int i = 0; i < _Ppl.Length; i++)
            {
                StartCoroutine(CreatePpl(i, 0, null));
            }
            for (int i = 0; i < _Animal.Length; i++)
            {
                StartCoroutine(CreateAnimal(i, 0, null));
            }
            for (int i = 0; i < _Truck.Length; i++)
            {
                // Every truck prefab is started, but each Createtruck call destroys the truck
                // before it, so one truck is left.
                StartCoroutine(Createtruck(i, 0, null));
            }
        }
    }

    /// <summary>
    /// Brings back the same object: reactivates it, marks it not hit, moves it to its start through
    /// PlayerMoveMent and re-enables movement with rotation frozen.
    /// </summary>
    public IEnumerator CreatePlayer(GameObject player, float pftime)
    {
        yield return new WaitForSeconds(pftime);
        player.SetActive(true);
        player.GetComponent<Obstacle>()._eObstacleStatus = eObstacleStatus.nothitted;
        player.GetComponent<PlayerMoveMent>().AssignInitialPosition();
        player.GetComponent<Rigidbody>().freezeRotation = true;
        player.GetComponent<PlayerMoveMent>().enabled = true;
    }
    /// <summary>
    /// Same reset as CreatePlayer, for running people.
    /// </summary>
    public IEnumerator CreateRunningPpl(GameObject ppl, float pftime)
    {
        yield return new WaitForSeconds(pftime);
        ppl.SetActive(true);
        ppl.GetComponent<Obstacle>()._eObstacleStatus = eObstacleStatus.nothitted;
        ppl.GetComponent<PlayerMoveMent>().AssignInitialPosition();
        ppl.GetComponent<Rigidbody>().freezeRotation = true;
        ppl.GetComponent<PlayerMoveMent>().enabled = true;
    }
    /// <summary>
    /// Waits pftime, unlists and destroys the object being replaced, then copies prefab pindex; if
    /// an instance named pindex is still listed, the copy is destroyed at once.
    /// </summary>
    public IEnumerator CreateFootball(int pindex, float pftime, GameObject _destroyObj)
    {
        yield return new WaitForSeconds(pftime);
        if (_destroyObj != null)
        {
            if (_CreatedFootball.Count > 0)
            {

                // Removing the old entry first lets the duplicate check below accept the new copy
                // with the same name.
                for (int i = 0; i < _CreatedFootball.Count; i++)
                {
                    if (_CreatedFootball[i] == _destroyObj)
                    {
                        _CreatedFootball.RemoveAt(i);
                    }
                }
            }
            Destroy(_destroyObj);
        }
        GameObject temp = Instantiate(_Football[pindex]) as GameObject;
        // The index as a name is what both the duplicate check and the respawn parse in Update
        // rely on.
        temp.name = pindex.ToString();
        bool flag = true;
        for (int i = 0; i < _CreatedFootball.Count; i++)
        {
            if (temp.name == _CreatedFootball[i].name)
            {
                // The rejected copy is never registered, so neither ActiveObjects nor the created
                // list tracks it.
                Destroy(temp);
                flag = false;
                break;
            }
        }
        if (flag)
        {
            EventManager.ActiveObjects.Add(temp);
            _CreatedFootball.Add(temp);
        }
    }

    /// <summary>
    /// Crates, coin crates, barrels and the hidden object have no created list: each call adds a
    /// copy with no duplicate check, then destroys the one passed in.
    /// </summary>
    public IEnumerator CreateCrate(float pftime, GameObject _destroyObj)
    {
        yield return new WaitForSeconds(pftime);
        EventManager.ActiveObjects.Add(Instantiate(_Crate) as GameObject);
        if (_destroyObj != null)
        {
            Destroy(_destroyObj);
        }
    }

    public IEnumerator CreateCoinCrate(float pftime, GameObject _destroyObj)
    {
        yield return new WaitForSeconds(pftime);
        EventManager.ActiveObjects.Add(Instantiate(_CoinCrate) as GameObject);
        if (_destroyObj != null)
        {
            Destroy(_destroyObj);
        }
    }

    public IEnumerator CreateBarrel(float pftime, GameObject _destroyObj)
    {
        yield return new WaitForSeconds(pftime);
        EventManager.ActiveObjects.Add(Instantiate(_Barrel) as GameObject);
        if (_destroyObj != null)
        {
            Destroy(_destroyObj);
        }
    }

    /// <summary>
    /// Same flow as CreateFootball over _CheerLeader and _CreatedCheerLeader; Update's respawn
    /// passes the hit cheerleader as the object to replace.
    /// </summary>
    public IEnumerator CreateCheerLeader(int pindex, float pftime, GameObject _destroyObj)
    {
        yield return new WaitForSeconds(pftime);
        if (_destroyObj != null)
        {
            if (_CreatedCheerLeader.Count > 0)
            {

                for (int i = 0; i < _CreatedCheerLeader.Count; i++)
                {
                    if (_CreatedCheerLeader[i] == _destroyObj)
                    {
                        _CreatedCheerLeader.RemoveAt(i);
                    }
                }
            }
            Destroy(_destroyObj);
        }

        GameObject temp = Instantiate(_CheerLeader[pindex]) as GameObject;
        temp.name = pindex.ToString();
        bool flag = true;
        for (int i = 0; i < _CreatedCheerLeader.Count; i++)
        {
            if (temp.name == _CreatedCheerLeader[i].name)
            {
                Destroy(temp);
                flag = false;
                break;
            }
        }

        if (flag)
        {
            EventManager.ActiveObjects.Add(temp);
            _CreatedCheerLeader.Add(temp);

        }
    }
    public IEnumerator CreateHiddenObject(float pftime, GameObject _destroyObj)
    {
        yield return new WaitForSeconds(pftime);
        EventManager.ActiveObjects.Add(Instantiate(_hiddenObject) as GameObject);
        if (_destroyObj != null)
        {
            Destroy(_destroyObj);
        }
    }

    /// <summary>
    /// Vehicles here and tyres below follow CreateFootball's flow with their own prefab arrays and
    /// created lists.
    /// </summary>
    public IEnumerator CreateVlcObject(int pindex, float pftime, GameObject _destroyObj)
    {
        yield return new WaitForSeconds(pftime);
        if (_destroyObj != null)
        {
            if (_CreatedVlc.Count > 0)
            {

                for (int i = 0; i < _CreatedVlc.Count; i++)
                {
                    if (_CreatedVlc[i] == _destroyObj)
                    {
                        _CreatedVlc.RemoveAt(i);
                    }
                }
            }
            Destroy(_destroyObj);
        }
        GameObject temp = Instantiate(_Vlc[pindex]) as GameObject;
        temp.name = pindex.ToString();
        bool flag = true;
        for (int i = 0; i < _CreatedVlc.Count; i++)
        {
            if (temp.name == _CreatedVlc[i].name)
            {
                Destroy(temp);
                flag = false;
                break;
            }
        }
        if (flag)
        {
            EventManager.ActiveObjects.Add(temp);
            _CreatedVlc.Add(temp);
        }
    }
    public IEnumerator CreateTyreObject(int pindex, float pftime, GameObject _destroyObj)
    {
        yield return new WaitForSeconds(pftime);
        if (_destroyObj != null)
        {
            if (_CreatedTyre.Count > 0)
            {

                for (int i = 0; i < _CreatedTyre.Count; i++)
                {
                    if (_CreatedTyre[i] == _destroyObj)
                    {
                        _CreatedTyre.RemoveAt(i);
                    }
                }
            }
            Destroy(_destroyObj);
        }
        GameObject temp = Instantiate(_Tyre[pindex]) as GameObject;
        temp.name = pindex.ToString();
        bool flag = true;
        for (int i = 0; i < _CreatedTyre.Count; i++)
        {
            if (temp.name == _CreatedTyre[i].name)
            {
                Destroy(temp);
                flag = false;
                break;
            }
        }
        if (flag)
        {
            EventManager.ActiveObjects.Add(temp);
            _CreatedTyre.Add(temp);
        }
    }

    /// <summary>
    /// Same flow for people; Update passes a hit person with delay 0, so it is swapped for a fresh
    /// copy of its prefab.
    /// </summary>
    public IEnumerator CreatePpl(int pindex, float pftime, GameObject _destroyObj)
    {
        yield return new WaitForSeconds(pftime);
        if (_destroyObj != null)
        {
            if (_CreatedPpl.Count > 0)
            {
                for (int i = 0; i < _CreatedPpl.Count; i++)
                {
                    if (_CreatedPpl[i] == _destroyObj)
                    {
                        _CreatedPpl.RemoveAt(i);
                    }
                }
            }
            Destroy(_destroyObj);
        }
        GameObject temp = Instantiate(_Ppl[pindex]) as GameObject;
        temp.name = pindex.ToString();
        bool flag = true;
        for (int i = 0; i < _CreatedPpl.Count; i++)
        {
            if (temp.name == _CreatedPpl[i].name)
            {
                Destroy(temp);
                flag = false;
                break;
            }
        }
        if (flag)
        {
            EventManager.ActiveObjects.Add(temp);
            _CreatedPpl.Add(temp);
        }
    }

    /// <summary>
    /// Animals have no created list, so repeated calls for one index give several copies; the new
    /// copy is made before the old one is destroyed.
    /// </summary>
    public IEnumerator CreateAnimal(int pindex, float pftime, GameObject _destroyObj)
    {
        yield return new WaitForSeconds(pftime);
        GameObject temp = Instantiate(_Animal[pindex]) as GameObject;
        temp.name = pindex.ToString();
        EventManager.ActiveObjects.Add(temp);
        if (_destroyObj != null)
        {
            Destroy(_destroyObj);
        }
    }
    /// <summary>
    /// The truck is kept out of the created lists and ActiveObjects; it is tracked only through
    /// mgTruck.
    /// </summary>
    public IEnumerator Createtruck(int pindex, float pftime, GameObject _destroyObj)
    {
        yield return new WaitForSeconds(pftime);
        // Unity's null check is also true for a destroyed object, so an already destroyed truck is
        // skipped.
        if (mgTruck != null)
            Destroy(mgTruck);
        mgTruck = Instantiate(_Truck[pindex]) as GameObject;
        mgTruck.name = pindex.ToString();
        if (_destroyObj != null)
        {
            Destroy(_destroyObj);
        }
    }
    /// <summary>
    /// Removes the current truck; mgTruck then compares equal to null, so later calls skip it.
    /// </summary>
    public void DestoryTruck()
    {
        if (mgTruck != null)
            Destroy(mgTruck);
    }

    /// <summary>
    /// Queues a hit person; Update respawns it by its name index once the player is 20 or more
    /// units away.
    /// </summary>
    public void AddHittedPpl(GameObject pObject)
    {
        _HittedPpl.Add(pObject);
    }

    /// <summary>
    /// Running people are reset in place rather than replaced when respawned.
    /// </summary>
    public void AddHittedRunningPPl(GameObject pObject)
    {
        _HittedRunningPpl.Add(pObject);
    }

    public void AddHittedCheerLeader(GameObject pObject)
    {
        _HittedCheerLeader.Add(pObject);
    }
    public void AddHittedPlayer(GameObject pObject)
    {
        _Hittedplayer.Add(pObject);
    }
    /// <summary>
    /// Hit animals are replaced by a fresh copy of the prefab their name indexes.
    /// </summary>
    public void AddHittedAnimal(GameObject pObject)
    {
        _HittedAnimal.Add(pObject);
    }
    /// <summary>
    /// Destroys both earlier wolf clones, so at most one wolf exists, then makes the one for the
    /// current environment.
    /// </summary>
    public void GenerateWolf()
    {
        if (_StadiumWolfClone != null)
        {
            Destroy(_StadiumWolfClone);
        }
        if (_CityWolfClone != null)
        {
            Destroy(_CityWolfClone);
        }

        if (GameManager.instance._eEnvironmentType == eEnvironMentType.STADIUM)
        {
            _StadiumWolfClone = Instantiate(_StadiumWolf) as GameObject;
        }
        if (GameManager.instance._eEnvironmentType == eEnvironMentType.CITY)
        {
            _CityWolfClone = Instantiate(_CityWolf) as GameObject;
        }
    }
}
