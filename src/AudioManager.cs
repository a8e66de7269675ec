/*
 * Manages up to five sounds, each in a slot that holds a name, a type, a batch-exclusion flag and
 * an AudioSource added to this object. Sounds are registered with _SetData, which loads the clip
 * from Resources/Audio, and are then played, stopped or destroyed by name, by type or all at once.
 * One fade-out coroutine can run at a time; its slot index and the volume before fading are kept
 * so that any later stop or destroy that touches that slot can cancel the fade and restore the
 * volume. The first instance registers itself in GC.C_AudioManager, which other classes use to
 * reach it.
 */
using UnityEngine;
public class AudioManager : MonoBehaviour
{
	//	マルチ再生数
	private const int			MAX_SOUND				= 5;

	//	クラス型の配列生成
    private class SoundClass{
	public enumSoundType enSoundType;
	public string		SoundName;
	public AudioSource	ASource;
	/// <summary>
	/// When true, the slot is skipped by stop-all and destroy-all unless they are forced.
	/// </summary>
	public bool			NotBatchControl;
	}

	private System.Collections.IEnumerator	IE_Coroutine;
	private SoundClass[]	C_SoundClass		= new SoundClass[MAX_SOUND];
	/// <summary>
	/// MAX_SOUND (5) means no slot owns the fade coroutine; 0 to 4 names the slot being faded.
	/// </summary>
	private int				st_IECoroutineControlINDEX	= MAX_SOUND;
	private float			st_IECoroutineVolume;		//フェード前の音量

	//===========================================================//
	//
	//		初期化
	//
	//===========================================================/
    private void Awake()
	{
		AwakeAudioManager();
	}

	public void AwakeAudioManager()
	{
		// Slots are created only by the instance that registers itself, so a second AudioManager
		// keeps empty entries.
		if(GC.C_AudioManager == null) {
			GC.C_AudioManager	= this;

			for (int i = 0; i < MAX_SOUND; i++) {
				C_SoundClass[i]	= new SoundClass();
			}
		}
	}

	private void OnApplicationQuit()
	{
		// Forced, so slots excluded from batch control are released too.
		_Destroy(true);
		for (int i = 0; i < MAX_SOUND; i++) {
			C_SoundClass[i]	= null;
		}
	}

	//===========================================================//
	//
	//		アウトラインメソッド
	//
	//===========================================================/
	public void _ALLSoundStop()
	{
		_Stop(true);
	}

	public void _ALLSoundDestroy()
	{
		_Destroy(true);
	}

	//	データセット
	public void _SetData(string SoundName, enumSoundType enumSelectSoundType = enumSoundType.NoType, bool BatchControl = false, float AuVolume = 1f, bool LoopFlg = true)
	{
		SetSoundData(SoundName, enumSelectSoundType, BatchControl, AuVolume, LoopFlg);
	}

	//	再生
	public void _Play(string SoundName)
	{
		PlaySound(SoundName);
	}

	//	停止
	public void _Stop(params string[] SoundName)
	{
		StopSound(SoundName);
	}

	public void _Stop(enumSoundType enumSelectSoundType, bool ForcedProcessFlg=false)
	{
		// An empty name list makes StopSound choose its type branch.
		string[] stDmy	= new string[0];
		StopSound(stDmy, enumSelectSoundType, ForcedProcessFlg);
	}

	public void _Stop(bool ForcedProcessFlg=false)
	{
		string[] stDmy	= new string[0];
		StopSound(stDmy, enumSoundType.NoType, ForcedProcessFlg);
	}

	public void _StopEffect(string SoundName, float StopTime)
	{
		StopSoundEffect(SoundName, StopTime);
	}

	//	破棄
	public void _Destroy(params string[] SoundName)
	{
		DestroySound(SoundName);
	}

	public void _Destroy(enumSoundType enumSelectSoundType, bool ForcedProcessFlg=false)
	{
		string[] stDmy	= new string[0];
		DestroySound(stDmy, enumSelectSoundType, ForcedProcessFlg);
	}

	public void _Destroy(bool ForcedProcessFlg=false)
	{
		// With NoType and an empty list, DestroySound releases every slot, or every
		// batch-controlled slot when not forced.
		string[] stDmy	= new string[0];
		DestroySound(stDmy, enumSoundType.NoType, ForcedProcessFlg);
	}

	//	情報取得
	public float _ReturnSoundLength(string SoundName)
	{
		return ReturnSoundLength(SoundName);
	}


	//===========================================================//
	//
	//		ローカルメソッド
	//
	//===========================================================/
	//	ロード処理
	AudioClip AudioClipLoadRetrun(string SoundName)
	{
		string LoadPath = "Audio/" + SoundName;
		AudioClip LoadClip = Resources.Load(LoadPath) as AudioClip;
		return LoadClip;
	}

	//	データセット
	void SetSoundData(string SoundName, enumSoundType enumSelectSoundType, bool BatchControl, float AuVolume, bool LoopFlg)
	{
		for (int i = 0; i < MAX_SOUND; i++) {
			// A name already registered keeps its old settings; the new volume, type and loop
			// values are ignored.
			if (SoundName == C_SoundClass[i].SoundName) {return;}
		}

		for (int i = 0; i < MAX_SOUND; i++) {
			// A slot counts as free when it has no AudioSource.
			if (null == C_SoundClass[i].ASource) {

				C_SoundClass[i].SoundName		= SoundName;
				C_SoundClass[i].NotBatchControl	= BatchControl;
				C_SoundClass[i].enSoundType		= enumSelectSoundType;
				C_SoundClass[i].ASource			= gameObject.AddComponent<AudioSource>();
				C_SoundClass[i].ASource.Stop();
				C_SoundClass[i].ASource.clip	= AudioClipLoadRetrun(SoundName);

				C_SoundClass[i].ASource.volume	= AuVolume;
				C_SoundClass[i].ASource.loop	= LoopFlg;
				break;
			}
		}
	}

	//	再生
	void PlaySound(string SoundName)
	{
		for (int i = 0 ; i < MAX_SOUND ; i++) {
			// Only the first slot with this name is played. Play restarts the clip from the
			// beginning.
			if ((SoundName == C_SoundClass[i].SoundName) && (null != C_SoundClass[i].ASource.clip)) {
				C_SoundClass[i].ASource.Stop();			// nullにならない場合があるので停止してからPlayする
				C_SoundClass[i].ASource.Play();
				break;
			}
		}
	}

	//	時間取得
	float ReturnSoundLength(string SoundName)
	{
		// Returns 0 for an empty name or a name with no loaded clip, which callers such as
		// AppButtonManager use as "no wait".
		if (0 != SoundName.Length) {
			for (int i = 0 ; i < MAX_SOUND ; i++) {
				if ((null != C_SoundClass[i].ASource) && (null != C_SoundClass[i].ASource.clip) && (SoundName == C_SoundClass[i].SoundName)) {
					return C_SoundClass[i].ASource.clip.length;
				}
			}
		}
		return  0f;
	}

	//	停止
	void StopSound(string[] SoundName, enumSoundType enumSelectSoundType=enumSoundType.NoType, bool ForcedProcessFlg=false)
	{
		// The branch is chosen in order: names first, then type, and only when both are absent
		// everything.
		if (0 != SoundName.Length) {
			//	配列での停止
			for (int j = 0 ; j < SoundName.Length; j++) {
				for (int i = 0 ; i < MAX_SOUND ; i++) {
					if ((null != C_SoundClass[i].ASource) && (null != C_SoundClass[i].ASource.clip) && (SoundName[j] == C_SoundClass[i].SoundName)) {

						// A stop of the faded slot cancels the fade first, so its volume is
						// restored before stopping.
						if (i == st_IECoroutineControlINDEX) {StopIE_Coroutine();}	//特殊処理の専有ならストップさせる
						C_SoundClass[i].ASource.Stop();
					}
				}
			}
		} else if (enumSelectSoundType != enumSoundType.NoType) {
			//	タイプによる停止（現状：BGM/SE）
			if (MAX_SOUND > st_IECoroutineControlINDEX && enumSelectSoundType == C_SoundClass[st_IECoroutineControlINDEX].enSoundType) {StopIE_Coroutine();}//特殊処理の専有ならストップさせる

			for (int i = 0 ; i < MAX_SOUND ; i++) {
				if ((null != C_SoundClass[i].ASource) && (enumSelectSoundType == C_SoundClass[i].enSoundType) ) {
					if (C_SoundClass[i].ASource.isPlaying) {
						C_SoundClass[i].ASource.Stop();
					}
				}
			}
		} else {
			//	完全停止
			StopIE_Coroutine();										//特殊処理の専有ならストップさせる
			for (int i = 0 ; i < MAX_SOUND ; i++) {
				if ((null != C_SoundClass[i].ASource) && C_SoundClass[i].ASource.isPlaying) {
					// Slots marked NotBatchControl keep playing unless the stop is forced.
					if(ForcedProcessFlg || !C_SoundClass[i].NotBatchControl) {
						C_SoundClass[i].ASource.Stop();
					}
				}
			}
		}
	}

	// サウンドをフェードしながら停止させる
	private void StopSoundEffect(string SoundName, float StopTime)
	{
		for (int i = 0 ; i < MAX_SOUND ; i++) {
			if (	(null != C_SoundClass[i].ASource) &&
					(null != C_SoundClass[i].ASource.clip) &&
					(SoundName == C_SoundClass[i].SoundName) &&
					C_SoundClass[i].ASource.isPlaying ) {

				//	コルーチンの専有を別のもので潰されないようにしてやる
				StopIE_Coroutine();
				st_IECoroutineVolume					= C_SoundClass[i].ASource.volume;
				IE_Coroutine							= IE_StopSoundEffect(i, StopTime);
				st_IECoroutineControlINDEX 	= i;
				StartCoroutine(IE_Coroutine);
				break;
			}
		}
	}

	//	コルーチン停止
	void StopIE_Coroutine()
	{
		if(null != IE_Coroutine) {
			StopCoroutine(IE_Coroutine);
			C_SoundClass[st_IECoroutineControlINDEX].ASource.volume	= st_IECoroutineVolume;	//途中で止めても音量を戻す
			// Resetting to MAX_SOUND marks that no slot owns the fade.
			IE_Coroutine	= null;
			st_IECoroutineControlINDEX	= MAX_SOUND;
		}
	}

	//	処理本体
	// サウンドをフェードしながら停止させる
	private System.Collections.IEnumerator IE_StopSoundEffect(int Index, float StopTime)
	{
		float fStopTime = StopTime;
		float fVol		= C_SoundClass[Index].ASource.volume;

		while(true) {
			// Remaining time counts down by each frame's delta.
			fStopTime -= Time.deltaTime;

			if(fStopTime <= 0) {
				fStopTime = 0;
				C_SoundClass[Index].ASource.volume = fStopTime;		// ボリュームを 0 に

				yield return 0;
				break;
			}

			// BGM 停止に掛かる時間と /最大音量/Volume/ で割った値を時間と掛けると
			// だんだん音が小さくなっていく
			C_SoundClass[Index].ASource.volume = (fStopTime * fVol ) / StopTime;

			yield return 0;
		}

		// After stopping, the original volume is put back so the next play is at full level.
		C_SoundClass[Index].ASource.Stop();							// BGM 停止
		C_SoundClass[Index].ASource.volume = fVol;					// ボリュームを最大音量で再生
	}

	//	破棄
	void DestroySound(string[] SoundName, enumSoundType enumSelectSoundType=enumSoundType.NoType, bool ForcedProcessFlg=false)
	{
		if (0 != SoundName.Length) {
			//	配列での破棄
			for (int j = 0 ; j < SoundName.Length; j++) {
				for (int i = 0 ; i < MAX_SOUND ; i++) {
					if ((null != C_SoundClass[i].ASource) && (null != C_SoundClass[i].ASource.clip) && (SoundName[j] == C_SoundClass[i].SoundName)) {

						// Destroying the faded slot cancels its fade first.
						if (i == st_IECoroutineControlINDEX) {StopIE_Coroutine();}	//特殊処理の専有ならストップさせる
						RefreshAudioSource(i);
					}
				}
			}
		} else if (enumSelectSoundType != enumSoundType.NoType) {
			//	タイプによる破棄（現状：BGM/SE）
			if (MAX_SOUND > st_IECoroutineControlINDEX && enumSelectSoundType == C_SoundClass[st_IECoroutineControlINDEX].enSoundType) {StopIE_Coroutine();}//特殊処理の専有ならストップさせる

			for (int i = 0 ; i < MAX_SOUND ; i++) {
				if ((null != C_SoundClass[i].ASource) && (null != C_SoundClass[i].ASource.clip) && (enumSelectSoundType == C_SoundClass[i].enSoundType) ) {
					RefreshAudioSource(i);
				}
			}
		} else {
			//	完全破棄
			StopIE_Coroutine();										//特殊処理の専有ならストップさせる
			for (int i = 0 ; i < MAX_SOUND ; i++) {
				if (null != C_SoundClass[i].ASource) {
					// Same batch exclusion rule as the stop-all branch.
					if(ForcedProcessFlg || !C_SoundClass[i].NotBatchControl) {
						RefreshAudioSource(i);
					}
				}
			}
		}

		// Runs on every destroy call so unloaded clips can be freed.
		Resources.UnloadUnusedAssets();
	}

	//	リフレッシュ
	void RefreshAudioSource(int Index)
	{
		if (Index < C_SoundClass.Length) {

			C_SoundClass[Index].ASource.Stop();
			C_SoundClass[Index].SoundName	= null;
			C_SoundClass[Index].enSoundType	= enumSoundType.NoType;
			Destroy(C_SoundClass[Index].ASource);
			C_SoundClass[Index].ASource.clip	= null;
			Destroy(C_SoundClass[Index].ASource);
			C_SoundClass[Index].ASource			= null;
		}
	}
}
