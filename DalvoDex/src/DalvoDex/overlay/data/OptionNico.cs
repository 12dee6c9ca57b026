using System;

namespace DalvoDex.overlay.data
{
	/// <summary>
	/// Serializable; there is no constructor, so both fields start null.
	/// </summary>
	[Serializable]
	public class OptionNico
	{
		/// <summary>
		/// ログイン用メールアドレス
		/// </summary>
		public string loginMailAddress { get; set; }
		/// <summary>
		/// ログインパスワード
		/// </summary>
		public string password { get; set; }

		/// <summary>
		/// ニコニコオプション情報をクローンします
		/// </summary>
		/// <returns></returns>
		public OptionNico clone()
		{
			// Copies both fields into a new instance.
			OptionNico nico = new OptionNico();
			nico.loginMailAddress = this.loginMailAddress;
			nico.password = this.password;

			return nico;
		}

		/// <summary>
		/// 現在保持しているニコニコオプション情報に対して、引数に指定された情報から修正を加えているかどうかを調査
		/// </summary>
		/// <param name="optionNico"></param>
		/// <returns></returns>
		public bool isModifed(OptionNico optionNico)
		{
			return false;
		}
	}
}
