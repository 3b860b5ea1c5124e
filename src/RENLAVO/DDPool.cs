using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace RENLAVO
{
    /// <summary>
    /// Pools of sounds and effects loaded from Resources by path. Sounds and particle systems play
    /// when spawned and come back to their pool when they end. One looping background music plays
    /// at a time. The sound switch, SetMusicEnabled, silences music and effects while off. The
    /// pools live under this component's persistent object.
    /// </summary>
    public class DDPool : MonoBehaviour
    {
        static DDPool sInstance;

        bool mMusicEnabled = true;
        Dictionary<string, List<GameObject>> mFree = new Dictionary<string, List<GameObject>>();
        Dictionary<GameObject, string> mSpawned = new Dictionary<GameObject, string>();
        List<AudioSource> mPlayingAudio = new List<AudioSource>();
        List<ParticleSystem> mPlayingParticles = new List<ParticleSystem>();
        AudioSource mMusic;

        static DDPool Instance
        {
            get
            {
                if (!sInstance)
                {
                    sInstance = DDDontDestroy.NewDontDestroyGO("__DDPool").AddComponent<DDPool>();
                }
                return sInstance;
            }
        }

        /// <summary>
        /// Plays the clip once on a pooled AudioSource, muted while the sound switch is off.
        /// </summary>
        public static AudioSource SpawnAS(string aPath)
        {
            GameObject go = Instance.Take("AudioSource:" + aPath, () =>
            {
                var sNew = new GameObject(aPath);
                sNew.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>(aPath);
                return sNew;
            }, Instance.gameObject.scene);
            go.transform.SetParent(Instance.transform, false);
            AudioSource sSource = go.GetComponent<AudioSource>();
            sSource.mute = !Instance.mMusicEnabled;
            sSource.Play();
            Instance.mPlayingAudio.Add(sSource);
            return sSource;
        }

        /// <summary>
        /// Replaces the background music. aLoop repeats the clip; aRestart plays it from the start
        /// even when the same clip is already playing.
        /// </summary>
        public static void PlayMusic(string aPath, bool aLoop, bool aRestart)
        {
            if (!Instance.mMusic)
            {
                Instance.mMusic = Instance.gameObject.AddComponent<AudioSource>();
            }
            AudioSource sMusic = Instance.mMusic;
            AudioClip sClip = Resources.Load<AudioClip>(aPath);
            if (sMusic.clip == sClip && sMusic.isPlaying && !aRestart)
            {
                return;
            }
            sMusic.clip = sClip;
            sMusic.loop = aLoop;
            sMusic.mute = !Instance.mMusicEnabled;
            sMusic.Play();
        }

        public static void StopMusic()
        {
            if (Instance.mMusic)
            {
                Instance.mMusic.Stop();
            }
        }

        /// <summary>
        /// Off stops the music and mutes all sound until it is on again.
        /// </summary>
        public static void SetMusicEnabled(bool aEnabled)
        {
            Instance.mMusicEnabled = aEnabled;
            if (!aEnabled)
            {
                StopMusic();
            }
            foreach (var item in Instance.GetComponentsInChildren<AudioSource>(true))
            {
                item.mute = !aEnabled;
            }
        }

        /// <summary>
        /// An instance of the prefab at aPath in aScene, which takes it away when it unloads.
        /// </summary>
        public static GameObject SpawnGO(Scene aScene, string aPath)
        {
            return Instance.Take(aPath, () => Instantiate(Resources.Load<GameObject>(aPath)), aScene);
        }

        /// <summary>
        /// Like SpawnGO, and plays the particle system, which comes back to the pool when done.
        /// </summary>
        public static ParticleSystem SpawnPS(Scene aScene, string aPath)
        {
            GameObject go = Instance.Take(aPath, () => Instantiate(Resources.Load<ParticleSystem>(aPath)).gameObject, aScene);
            ParticleSystem sParticle = go.GetComponent<ParticleSystem>();
            sParticle.Play();
            Instance.mPlayingParticles.Add(sParticle);
            return sParticle;
        }

        /// <summary>
        /// Hides a spawned object and keeps it for the next spawn of its path.
        /// </summary>
        public static void Despawn(Transform aTransform)
        {
            DDPool sPool = Instance;
            GameObject go = aTransform.gameObject;
            string sPath;
            if (!sPool.mSpawned.TryGetValue(go, out sPath))
            {
                return;
            }
            sPool.mSpawned.Remove(go);
            go.SetActive(false);
            go.transform.SetParent(sPool.transform, false);
            sPool.mFree[sPath].Add(go);
        }

        GameObject Take(string aKey, System.Func<GameObject> aCreate, Scene aScene)
        {
            List<GameObject> sFree;
            if (!mFree.TryGetValue(aKey, out sFree))
            {
                sFree = new List<GameObject>();
                mFree[aKey] = sFree;
            }
            // Objects destroyed with their scene are no longer in the pool.
            sFree.RemoveAll(item => item == null);
            GameObject go;
            if (sFree.Count > 0)
            {
                go = sFree[sFree.Count - 1];
                sFree.RemoveAt(sFree.Count - 1);
            }
            else
            {
                go = aCreate();
            }
            go.transform.SetParent(null, false);
            SceneManager.MoveGameObjectToScene(go, aScene);
            go.SetActive(true);
            mSpawned[go] = aKey;
            return go;
        }

        void Update()
        {
            foreach (var item in mPlayingAudio.ToArray())
            {
                if (item == null || !item.isPlaying)
                {
                    mPlayingAudio.Remove(item);
                    if (item != null)
                    {
                        Despawn(item.transform);
                    }
                }
            }
            foreach (var item in mPlayingParticles.ToArray())
            {
                if (item == null || !item.isPlaying)
                {
                    mPlayingParticles.Remove(item);
                    if (item != null)
                    {
                        Despawn(item.transform);
                    }
                }
            }
        }
    }
}
