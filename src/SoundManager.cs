/*
 * Plays looped BGM and one-shot effects from Resources/Sound, and keeps one persistent instance.
 * Volumes and mute flags live in UmaManager.saveData, and the setters change them only in memory.
 * The BGM setters also apply at once to the playing source, while effects read volume and mute on
 * each PlaySE.
 */
using UnityEngine;

/// <summary>
/// BGM・効果音の管理（常駐）
/// 音量とミュートはセーブデータに持ち、設定するとすぐに反映する
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
	private AudioSource bgmSource;		//BGM用
	private AudioSource seSource;		//効果音用

	new void Awake()
	{
		//2つ目以降は削除される
		if (!CheckInstance())
		{
			return;
		}
		DontDestroyOnLoad(gameObject);
		// Must run before any property reads saveData.
		UmaManager.Init();

		bgmSource = gameObject.AddComponent<AudioSource>();
		bgmSource.loop = true;
		seSource = gameObject.AddComponent<AudioSource>();
	}

	public float BgmVolume
	{
		get { return UmaManager.saveData.bgmVolume; }
		set { UmaManager.saveData.bgmVolume = value; bgmSource.volume = value; }
	}

	public float SeVolume
	{
		get { return UmaManager.saveData.seVolume; }
		set { UmaManager.saveData.seVolume = value; }
	}

	public bool BgmMuteFlag
	{
		get { return UmaManager.saveData.bgmMuteFlag; }
		set { UmaManager.saveData.bgmMuteFlag = value; bgmSource.mute = value; }
	}

	public bool SeMuteFlag
	{
		get { return UmaManager.saveData.seMuteFlag; }
		set { UmaManager.saveData.seMuteFlag = value; }
	}

	//BGM再生（ループ）
	public void PlayBGM(string soundName)
	{
		bgmSource.clip = Resources.Load<AudioClip>("Sound/" + soundName);
		bgmSource.volume = BgmVolume;
		bgmSource.mute = BgmMuteFlag;
		bgmSource.Play();
	}

	//BGM停止
	public void StopBGM()
	{
		bgmSource.Stop();
	}

	//効果音再生（ミュート中は鳴らさない）
	public void PlaySE(string soundName)
	{
		if (!SeMuteFlag)
		{
			seSource.PlayOneShot(Resources.Load<AudioClip>("Sound/" + soundName), SeVolume);
		}
	}
}
