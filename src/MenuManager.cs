/*
 * Switches the menu between five panels, one shown at a time, and pages through three lists, one
 * page shown per list. Start shows the main menu and the first page of each list. Each paging
 * handler keeps its own index, which TurnPage clamps to the list's ends and returns.
 * OnStartMission records the theme name, for example Theme2, before gun selection opens.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
	public static MenuManager _menuManager;
	public GameObject mainMenu;
	public GameObject settings;
	public GameObject themeSelection;
	public GameObject gunSelection;
	public GameObject store;
	public GameObject[] pages;
	public GameObject[] pages1;
	public GameObject[] storePages;
	private int page;
	private int page1;
	private int storePage;

	void Awake()
	{
		_menuManager = this;
	}

	void Start()
	{
		ShowPanel(mainMenu);
		TurnPage(pages, 0, 0);
		TurnPage(pages1, 0, 0);
		TurnPage(storePages, 0, 0);
	}

	void ShowPanel(GameObject panel)
	{
		// All five panel fields must be set, since each one is shown or hidden here.
		foreach (GameObject shown in new GameObject[] { mainMenu, settings, themeSelection, gunSelection, store })
			shown.SetActive(shown == panel);
	}

	int TurnPage(GameObject[] list, int index, int by)
	{
		// Example: three pages at index 0, next three times gives 1, 2, 2, and previous then gives
		// 1. An empty list returns 0 and shows nothing.
		index = Mathf.Clamp(index + by, 0, list.Length - 1);
		for (int i = 0; i < list.Length; i++)
			list[i].SetActive(i == index);
		return index;
	}

	public void OnSettingsClick()
	{
		ShowPanel(settings);
	}

	public void OnPlayClick()
	{
		ShowPanel(themeSelection);
	}

	public void OnStoreClick()
	{
		ShowPanel(store);
	}

	public void OnSettingsHome()
	{
		ShowPanel(mainMenu);
	}

	public void OnThemeHomeClick()
	{
		ShowPanel(mainMenu);
	}

	public void ONStoreHomeClick()
	{
		ShowPanel(mainMenu);
	}

	public void OnStartMission(int theme)
	{
		StaticVariables.ThemeName = "Theme" + theme;
		ShowPanel(gunSelection);
	}

	public void NextButtonClick()
	{
		page = TurnPage(pages, page, 1);
	}

	public void PreButtonClick()
	{
		page = TurnPage(pages, page, -1);
	}

	public void NextButtonClick1()
	{
		page1 = TurnPage(pages1, page1, 1);
	}

	public void PreButtonClick1()
	{
		page1 = TurnPage(pages1, page1, -1);
	}

	public void OnStoreNext()
	{
		storePage = TurnPage(storePages, storePage, 1);
	}

	public void OnStorePre()
	{
		storePage = TurnPage(storePages, storePage, -1);
	}
}
