namespace SoundConst
{
	/// <summary>
	/// サウンド定義（Resources/Sound/ 以下のクリップ名）
	/// </summary>
	public static class SOUND_CONST
	{
		/// <summary>
		/// The enum value indexes SOUND_NAME, so each ID needs its clip name at the same position.
		/// </summary>
		public enum SOUND_ID{
			BGM,        //ホームBGM
			OK,         //決定
			CANSEL,     //キャンセル
			SHUTTER,    //シャッター
			MINING,     //採掘
		};

		private static readonly string[] SOUND_NAME = {
			"bgm_home",
			"se_ok",
			"se_cansel",
			"se_shutter",
			"se_mining",
		};

		public static string GetSoundName(SOUND_ID id)
		{
			return SOUND_NAME[(int)id];
		}
	}
}
