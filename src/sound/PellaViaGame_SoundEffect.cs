/*
 * Plays sound effects through a pool of AudioSource components that every instance shares through
 * static lists. Play loads a clip either asynchronously from the asset manager or from Resources,
 * then SoundLoadCallback plays it once or schedules repeats. Each play takes a pooled entry that
 * reserves its source for the length of the clip. Update counts those entries down once a frame
 * and returns expired ones to the idle list. _dicName maps each source to the name it last played,
 * so CloseAudio can mute by name, and OnDestroy takes this object's sources out of the shared
 * state.
 */
namespace sound{
    using Utils;
    using asset;
    using assetloader;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using g3d;

    /// <summary>
    /// Pairs a pooled source with the seconds it stays reserved. UpdateTime counts that down, and
    /// Update treats zero or less as expired.
    /// </summary>
    internal class AutoDestroyAudioData
    {
        public AudioSource source;
        public float lastTime;
        public void UpdateTime(float deltaTime)
        {
            lastTime -= deltaTime;
        }
    }


    public class PellaViaGame_SoundEffect : MonoBehaviour
    {
        #region 变量
        /// <summary>
        /// Both lists are static, so every instance draws from and returns to the same pools, and
        /// an entry may own a source on another instance's GameObject.
        /// </summary>
        private static List<AutoDestroyAudioData> _usingList = new List<AutoDestroyAudioData>();
        private static List<AutoDestroyAudioData> _unUseList = new List<AutoDestroyAudioData>();

        private static Dictionary<AudioSource, AutoDestroyAudioData>.Enumerator en;
        private AutoDestroyAudioData toRecovery;

        float autoDestroyTime;
        float _volume = 1;
        /// <summary>
        /// The volume is read only when a clip starts in PlayOnece, so a change does not reach
        /// sources that are already playing.
        /// </summary>
        public float Volume
        {
            get { return _volume; }
            set { _volume = value; }
        }
        /// <summary>
        /// Reuses the first idle entry when there is one. Otherwise it adds a new AudioSource to
        /// this GameObject, so the pool grows only when more sounds overlap than there are idle
        /// sources.
        /// </summary>
        private AutoDestroyAudioData GetAutoDestroyAudioData()
        {
            if (_unUseList.Count > 0)
            {
                AutoDestroyAudioData result = _unUseList[0];
                _unUseList.Remove(result);
                _usingList.Add(result);
                return result;

            }


            AutoDestroyAudioData result1 = new AutoDestroyAudioData();
            result1.source = gameObject.AddComponent<AudioSource>();
            _usingList.Add(result1);
            return result1;


        }

        /// <summary>
        /// 根据音乐名字关闭播着的音乐(根据资源路径)
        /// </summary>
        public static void CloseAudio(string name)
        {
            // Matches the name exactly as it was given to Play, before the .ogg suffix is added.
            // Sources are muted rather than stopped, and idle sources whose last name matches are
            // muted too. PlayOnece sets the volume again when a source is reused.
            Dictionary<AudioSource, string>.Enumerator it = _dicName.GetEnumerator();
            while (it.MoveNext())
            {
                if (it.Current.Value.Equals(name))
                {
                    it.Current.Key.volume = 0;
                }
            }
        }
        /// <summary>
        /// 关闭所有音乐
        /// </summary>
        public static void CloseAllAudio()
        {
            // Mutes both pools, so the sources of every instance fall silent; later plays restore
            // Volume.
            for (int i = 0; i < _unUseList.Count; i++)
            {
                _unUseList[i].source.volume = 0;
            }
            for (int i = 0; i < _usingList.Count; i++)
            {
                _usingList[i].source.volume = 0;
            }
        }

        static int tmpIndex = 0;
        static int lastFrame = -1;
        int _tmpCount;
        void Update()
        {
            // Only the last expired entry found is recycled per frame. It is moved after the loop
            // so the indexes stay valid. Other expired entries keep counting down and are returned
            // on later frames. The pools are shared, so they count down once a frame, however many
            // instances update.
            if (lastFrame == Time.frameCount)
            {
                return;
            }
            lastFrame = Time.frameCount;
            // The count is taken once before the loop, which is safe because the list changes only
            // after the loop.
            _tmpCount = _usingList.Count;
            if (_tmpCount == 0)
            {
                return;
            }
            toRecovery = null;
            for (int i = 0; i < _tmpCount; i++)
            {
                _usingList[i].UpdateTime(Time.deltaTime);
                if (_usingList[i].lastTime <= 0)
                {
                    toRecovery = _usingList[i];
                }
            }
            if (toRecovery != null)
            {
                _unUseList.Add(toRecovery);
                _usingList.Remove(toRecovery);
                toRecovery = null;
            }
        }

        private static Dictionary<string, int> _dicCount = new Dictionary<string, int>();
        private static Dictionary<AudioSource, string> _dicName = new Dictionary<AudioSource, string>();
        AudioSource _csAudio;
        bool _bLoop;
        float _fPerTime;
        bool _bStop;
        #endregion
        /// <summary>
        /// 播放声音
        /// </summary>
        public void Play(string strSoundName, int loopCount, float fDelay)
        {

            // A null or empty name plays nothing, and no callback runs.
            if (!string.IsNullOrEmpty(strSoundName))
            {
                // The .ogg form is used only with the asset manager; the Resources branch loads by
                // the name as given.
                string path = CheckSoundPath(strSoundName);

                if (AssetManager.getInstance().IsStreamingAssets(path))
                {
                    AssetManager.getInstance().loadAssetAsync(path, (bool manual, TaskBase currentTask) =>
                        {
                            // Drops one reference on the bundle as soon as loading finishes,
                            // before the clip is fetched.
                            AssetManager.getInstance().minusAssetbundleRefCount(path, 1);
                            AudioClip clip = (AudioClip)AssetManager.getInstance().getAsset(path, true);
                            SoundLoadCallback(strSoundName, clip, loopCount, fDelay);
                        }
                    );
                }
                else
                {
                    AudioClip clip = Resources.Load<AudioClip>(strSoundName);
                    SoundLoadCallback(strSoundName, clip, loopCount, fDelay);
                }

            }
        }

        private void SoundLoadCallback(string strSoundName, AudioClip clip, int loopCount, float fDelay)
        {
            // A loop count of zero or less plays nothing. For a count of 1, a null clip is ignored
            // inside PlayOnece.
            if (loopCount == 1)
            {
                PlayOnece(strSoundName, clip, fDelay);
            }
            else if (loopCount > 1 && clip != null)
            {
                // The coroutine runs on this component, so disabling or destroying it ends the
                // remaining repeats.
                StartCoroutine(PlayManyTimes(strSoundName, loopCount, clip, fDelay));
            }
        }

        private void PlayOnece(string strSoundName, AudioClip clip, float fDelay)
        {
            if (clip != null)
            {
                AutoDestroyAudioData effectData = GetAutoDestroyAudioData();
                // The source is held for the delay and 0.1 s past the clip, e.g. a 2.0 s clip played
                // after 0.5 s keeps its source for 2.6 s.
                effectData.lastTime = clip.length + 0.1f + fDelay;

                AudioSource _csAudio = effectData.source;

                // The count includes the entry just taken, so the warning appears from the tenth
                // overlapping sound on.
                int count = _usingList.Count;
                if (count >= 10)
                {
                    Debug.LogWarning("音效警告：同时播放的音效达到" + count + "个，请检查是否正常。");
                }


                // Overwrites the name of a reused source, so CloseAudio sees only the sound it is
                // playing now.
                _dicName[_csAudio] = strSoundName;
                _csAudio.volume = Volume;
                _csAudio.rolloffMode = AudioRolloffMode.Linear;
                _csAudio.playOnAwake = false;
                _csAudio.loop = false;
                _csAudio.clip = clip;

                // Delays of 0.001 s or less are treated as no delay.
                if (fDelay > 0.001f)
                {
                    _csAudio.PlayDelayed(fDelay);
                }
                else
                {
                    _csAudio.Play();
                }

            }
        }

        private IEnumerator PlayManyTimes(string strSoundName, int nLoopCount, AudioClip clip, float fDelay)
        {
            int i = 0;
            // The post-increment runs the body exactly nLoopCount times; for example, 3 gives
            // plays at i = 1, 2 and 3.
            while (i++ < nLoopCount)
            {
                PlayOnece(strSoundName, clip, fDelay);

                //后续循环不再有延迟
                fDelay = 0;
                // The wait begins when PlayOnece returns, not when the delayed clip starts. With a
                // 1 s clip and a 0.5 s delay, plays start at 0.5 s, 1.0 s and 2.0 s, each on its
                // own pooled source.
                yield return new WaitForSeconds(clip.length);
            }
        }


        /// <summary>
        /// 停止声音
        /// </summary>
        public void Stop()
        {
            // Stops every pooled source, including those of other instances. The entries stay in
            // use until their time runs out in Update.
            for (int i = 0; i < _unUseList.Count; i++)
            {
                _unUseList[i].source.Stop();
            }
            for (int i = 0; i < _usingList.Count; i++)
            {
                _usingList[i].source.Stop();
            }
        }

        void OnDestroy()
        {
            // Every source stops, not just this object's, before this object's own entries are
            // dropped.
            for (int i = 0; i < _unUseList.Count; i++)
            {
                _unUseList[i].source.Stop();
            }
            for (int i = 0; i < _usingList.Count; i++)
            {
                _usingList[i].source.Stop();
            }
            // This instance's sources go with it, so no other instance reuses them.
            _unUseList.RemoveAll(data => data.source.gameObject == gameObject);
            _usingList.RemoveAll(data => data.source.gameObject == gameObject);
            // Clears the name map for every AudioSource on this object, including ones the pool
            // did not add.
            foreach (AudioSource source in gameObject.GetComponents<AudioSource>())
            {
                _dicName.Remove(source);
            }
        }

        private string CheckSoundPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;
            // Names of four characters or fewer always get the suffix; for example, "hit" becomes
            // "hit.ogg".
            if (path.Length <= 4)
                return path + ".ogg";
            // The comparison is case-sensitive, so "bgm.OGG" becomes "bgm.OGG.ogg".
            if (path.Substring(path.Length - 4).Equals(".ogg"))
                return path;
            return string.Format("{0}.ogg", path);
        }


    }
}
