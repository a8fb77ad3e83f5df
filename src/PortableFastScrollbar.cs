namespace LMZa
{
	//リストの高速スクロールバー（FragmentMusicList のフィールドの型。まだ何もしない）
	class PortableFastScrollbar
	{
	}
}
