/// <summary>
/// Values shared by all scenes.
/// </summary>
public class GlobalValue {
	// 1: the reward-video buttons and the offers behind them are shown; 0: hidden.
	public static int VideoAppear = 1;
}
