// Holds what must outlive a scene load: the chicken chosen in selection.
public class GameManager {

	public static GameManager Instance = new GameManager();
	public int chicken;
}
