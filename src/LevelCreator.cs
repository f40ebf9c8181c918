/*
 * Builds the maze level when the scene starts. It picks a level resource name from the play mode
 * and level fields in GlobalData, reads that XML text asset, and finds the level element whose id
 * matches. From that element it places wall blocks from two strings of '0' and '1' characters. It
 * then places stars (only in modes 1 to 3) and obstacles by numeric id. Obstacle 26 is the only
 * spawned object that receives the four level-end dialog boxes held here.
 */
using System;
using System.Xml;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LevelCreator : MonoBehaviour
{
    /// <summary>
    /// Prefab cloned for every wall block; its renderer's x size sets the grid spacing used by both
    /// block builders.
    /// </summary>
    public Transform mazeBlock;
    public Transform starPreFab;
    /// <summary>
    /// createObstacle maps obstacle ids 1 to 70 onto these prefabs in order, so ObstacleN is
    /// spawned for id N.
    /// </summary>
    public Transform Obstacle1;
    public Transform Obstacle2;
    public Transform Obstacle3;
    public Transform Obstacle4;
    public Transform Obstacle5;
    public Transform Obstacle6;
    public Transform Obstacle7;
    public Transform Obstacle8;
    public Transform Obstacle9;
    public Transform Obstacle10;
    public Transform Obstacle11;
    public Transform Obstacle12;
    public Transform Obstacle13;
    public Transform Obstacle14;
    public Transform Obstacle15;
    public Transform Obstacle16;
    public Transform Obstacle17;
    public Transform Obstacle18;
    public Transform Obstacle19;
    public Transform Obstacle20;
    public Transform Obstacle21;
    public Transform Obstacle22;
    public Transform Obstacle23;
    public Transform Obstacle24;
    public Transform Obstacle25;
    public Transform Obstacle26;
    public Transform Obstacle27;
    public Transform Obstacle28;
    public Transform Obstacle29;
    public Transform Obstacle30;
    public Transform Obstacle31;
    public Transform Obstacle32;
    public Transform Obstacle33;
    public Transform Obstacle34;
    public Transform Obstacle35;
    public Transform Obstacle36;
    public Transform Obstacle37;
    public Transform Obstacle38;
    public Transform Obstacle39;
    public Transform Obstacle40;
    public Transform Obstacle41;
    public Transform Obstacle42;
    public Transform Obstacle43;
    public Transform Obstacle44;
    public Transform Obstacle45;
    public Transform Obstacle46;
    public Transform Obstacle47;
    public Transform Obstacle48;
    public Transform Obstacle49;
    public Transform Obstacle50;
    public Transform Obstacle51;
    public Transform Obstacle52;
    public Transform Obstacle53;
    public Transform Obstacle54;
    public Transform Obstacle55;
    public Transform Obstacle56;
    public Transform Obstacle57;
    public Transform Obstacle58;
    public Transform Obstacle59;
    public Transform Obstacle60;
    public Transform Obstacle61;
    public Transform Obstacle62;
    public Transform Obstacle63;
    public Transform Obstacle64;
    public Transform Obstacle65;
    public Transform Obstacle66;
    public Transform Obstacle67;
    public Transform Obstacle68;
    public Transform Obstacle69;
    public Transform Obstacle70;
    /// <summary>
    /// These four dialog boxes are handed on to each spawned obstacle with id 26 through its
    /// LevelEnd component.
    /// </summary>
    public LevelEndDialogBox levelEndDialogBox;
    public LevelEndDialogBox levelEndDialogBox_Challenge;
    public LevelEndDialogBox levelEndDialogBox_Legend_20;
    public LevelEndDialogBox levelEndDialogBox_Kids;
    /// <summary>
    /// Row widths of the two block strings: horizontal walls use 20 characters per row and vertical
    /// walls use 19. Each string must be laid out with its own width.
    /// </summary>
    private int BOX_GRID_HOR_COLUMNS;
    private int BOX_GRID_HOR_ROWS;
    private int BOX_GRID_VER_COLUMNS;
    private int BOX_GRID_VER_ROWS;

    public LevelCreator() {
        this.BOX_GRID_HOR_COLUMNS = 20;
        this.BOX_GRID_HOR_ROWS = 12;
        this.BOX_GRID_VER_COLUMNS = 19;
        this.BOX_GRID_VER_ROWS = 13;
    }

    /// <summary>
    /// loadGameScene runs before GlobalData.reset, so it reads the play mode and level numbers
    /// before reset is called.
    /// </summary>
    public virtual void Start() {
        // NeverSleep keeps the screen awake during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        this.loadGameScene();
        GlobalData.reset();
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Level files hold 20 levels each. Level 45 gives first = (44 / 20) * 20 + 1 = 41, so the name
    /// is prefix + "41_60". Any level up to 20, including 0 or negatives, maps to "1_20". Null is
    /// returned only for levels above lastLevel.
    /// </summary>
    private static string levelFileName(string prefix, int level, int lastLevel) {
        if (level > lastLevel) {
            return null;
        }
        int first = level <= 20 ? 1 : ((level - 1) / 20) * 20 + 1;
        return prefix + first + "_" + (first + 19);
    }

    /// <summary>
    /// Each play mode chooses a level number and a resource name and passes both to loadLevel.
    /// Modes other than 1 to 6 only log a message.
    /// </summary>
    public virtual void loadGameScene() {
        int mode = GlobalData.CURRENT_PLAY_MODE;
        if (mode == 1 || mode == 2 || mode == 3) {
            string levelFile = levelFileName("txtLevel", GlobalData.CURRENT_LEVEL, 300);
            if (levelFile != null) {
                this.loadLevel(GlobalData.CURRENT_LEVEL, levelFile);
            } else {
                UnityEngine.Debug.Log("Cannot find levels xml file!");
            }
        } else if (mode == 4) {
            // The exit-arrow flag is cleared in both branches. CURRENT_BEST_CHALLENGE_NUMBER is
            // zeroed only when the flag was not 1.
            if (GlobalData.IS_LEVEL_ENDED_FROM_EXIT_ARROW == 1) {
                GlobalData.IS_LEVEL_ENDED_FROM_EXIT_ARROW = 0;
            } else {
                GlobalData.CURRENT_BEST_CHALLENGE_NUMBER = 0;
                GlobalData.IS_LEVEL_ENDED_FROM_EXIT_ARROW = 0;
            }
            // The window is 70 levels starting at the last reached level and capped at 300. With
            // LAST_REACHED_LEVEL 250, max is clamped to 300 and min drops to 230. Unity's integer
            // Random.Range excludes its max, so the pick is 230 to 299. With 10, the pick is 10 to
            // 79.
            int minLevel = GlobalData.LAST_REACHED_LEVEL;
            int range = 70;
            int maxLevel = GlobalData.LAST_REACHED_LEVEL + range;
            if (maxLevel >= 300) {
                maxLevel = 300;
            }
            if (minLevel + range >= 300) {
                minLevel = 300;
                minLevel -= range;
            }
            int randomLevel = UnityEngine.Random.Range(minLevel, maxLevel);
            string challengeFile = levelFileName("txtLevel", randomLevel, 300);
            if (challengeFile != null) {
                this.loadLevel(randomLevel, challengeFile);
            } else {
                UnityEngine.Debug.Log("Cannot find a challenge level");
            }
        } else if (mode == 5) {
            // Mode 5 always reads the same resource and looks up the level by
            // CURRENT_LEVEL_MAD_RANK.
            this.loadLevel(GlobalData.CURRENT_LEVEL_MAD_RANK, "txtLevel_Legend_1_20");
        } else if (mode == 6) {
            string kidsFile = levelFileName("txtLevel_Kids_", GlobalData.CURRENT_LEVEL_KIDS, 100);
            if (kidsFile != null) {
                this.loadLevel(GlobalData.CURRENT_LEVEL_KIDS, kidsFile);
            } else {
                UnityEngine.Debug.Log("Cannot find levels xml file!");
            }
        } else {
            UnityEngine.Debug.Log("Cannot find play mode");
        }
    }

    /// <summary>
    /// Only the first level element whose id attribute equals levelNumber is built, because of the
    /// break at the end. If no id matches, nothing is spawned and nothing is logged.
    /// </summary>
    public virtual void loadLevel(int levelNumber, string xmlFile) {
        TextAsset levelsAsset = (TextAsset)Resources.Load(xmlFile);
        XmlDocument document = new XmlDocument();
        // With XmlResolver set to null, external entities and DTDs referenced by the asset are not
        // fetched while parsing.
        document.XmlResolver = null;
        document.LoadXml(levelsAsset.text);
        foreach (XmlNode level in document.SelectNodes("levels/level")) {
            if (UnityBuiltins.parseInt(level.Attributes.GetNamedItem("id").Value) != levelNumber) {
                continue;
            }
            UnityEngine.Debug.Log("Level Start: " + levelNumber);
            string horizontalBlocks = level.SelectSingleNode("horizontalBlocks").InnerText;
            // Each character of the inner text becomes one grid cell. Horizontal blocks are built
            // before vertical ones, but both only instantiate objects, so neither depends on the
            // other.
            this.createHorizontalBlocks((UnityScript.Lang.Array)horizontalBlocks.ToCharArray());
            string verticalBlocks = level.SelectSingleNode("verticalBlocks").InnerText;
            this.createVerticalBlocks((UnityScript.Lang.Array)verticalBlocks.ToCharArray());
            int mode = GlobalData.CURRENT_PLAY_MODE;
            if (mode == 1 || mode == 2 || mode == 3) {
                foreach (XmlNode star in level.SelectNodes("stars/star")) {
                    int starX = UnityBuiltins.parseInt(star.SelectSingleNode("posX").InnerText);
                    int starZ = UnityBuiltins.parseInt(star.SelectSingleNode("posZ").InnerText);
                    // Stars are placed at height 4, while obstacles are passed height 3, which
                    // createObstacle may replace.
                    Instantiate(this.starPreFab, new Vector3(starX, 4f, starZ), Quaternion.identity);
                }
            }
            foreach (XmlNode obstacle in level.SelectNodes("obstacles/obstacle")) {
                int obstacleId = UnityBuiltins.parseInt(obstacle.SelectSingleNode("id").InnerText);
                int obstacleX = UnityBuiltins.parseInt(obstacle.SelectSingleNode("posX").InnerText);
                int obstacleZ = UnityBuiltins.parseInt(obstacle.SelectSingleNode("posZ").InnerText);
                this.createObstacle(obstacleId, new Vector3(obstacleX, 3f, obstacleZ));
            }
            break;
        }
    }

    /// <summary>
    /// Only '1' characters create a block; any other character leaves its cell empty. row is
    /// incremented at index 0, so the first row sits at z = blockSize, not 0.
    /// </summary>
    public virtual void createHorizontalBlocks(UnityScript.Lang.Array mazeBlockArray) {
        int row = 0;
        float blockSize;
        for (int index = 0; index < mazeBlockArray.length; index++) {
            if (index % this.BOX_GRID_HOR_COLUMNS == 0) {
                row++;
            }
            if (mazeBlockArray[index].ToString() == "1") {
                blockSize = this.mazeBlock.renderer.bounds.size.x;
                Vector3 position = default(Vector3);
                // Horizontal blocks are centred half a block into their cell along x and turned 90
                // degrees about y. With 20 columns, index 25 is row 2, column 5, giving x = 5.5s
                // and z = 2s, where s is the block size.
                position.x = index % this.BOX_GRID_HOR_COLUMNS * blockSize + blockSize / 2f;
                position.z = row * blockSize;
                Instantiate(this.mazeBlock, position, Quaternion.Euler(0f, 90f, 0f));
            }
        }
    }

    public virtual void createVerticalBlocks(UnityScript.Lang.Array mazeBlockArray) {
        int row = 0;
        float blockSize;
        for (int index = 0; index < mazeBlockArray.length; index++) {
            if (index % this.BOX_GRID_VER_COLUMNS == 0) {
                row++;
            }
            if (mazeBlockArray[index].ToString() == "1") {
                blockSize = this.mazeBlock.renderer.bounds.size.x;
                Vector3 position = default(Vector3);
                // Vertical blocks sit on the cell's right edge along x and half a block back along
                // z. With 19 columns, index 20 is row 2, column 1, giving x = 2s and z = 1.5s.
                // They keep the identity rotation.
                position.x = index % this.BOX_GRID_VER_COLUMNS * blockSize + blockSize;
                position.z = row * blockSize - blockSize / 2f;
                Instantiate(this.mazeBlock, position, Quaternion.identity);
            }
        }
    }

    /// <summary>
    /// Ids outside 1 to 70 are ignored silently. The array is built in field order so that index id
    /// - 1 selects ObstacleN.
    /// </summary>
    public virtual void createObstacle(int id, Vector3 pos) {
        if (id < 1 || id > 70) {
            return;
        }
        Transform[] obstacles = new Transform[] {
            Obstacle1, Obstacle2, Obstacle3, Obstacle4, Obstacle5, Obstacle6, Obstacle7, Obstacle8, Obstacle9, Obstacle10,
            Obstacle11, Obstacle12, Obstacle13, Obstacle14, Obstacle15, Obstacle16, Obstacle17, Obstacle18, Obstacle19, Obstacle20,
            Obstacle21, Obstacle22, Obstacle23, Obstacle24, Obstacle25, Obstacle26, Obstacle27, Obstacle28, Obstacle29, Obstacle30,
            Obstacle31, Obstacle32, Obstacle33, Obstacle34, Obstacle35, Obstacle36, Obstacle37, Obstacle38, Obstacle39, Obstacle40,
            Obstacle41, Obstacle42, Obstacle43, Obstacle44, Obstacle45, Obstacle46, Obstacle47, Obstacle48, Obstacle49, Obstacle50,
            Obstacle51, Obstacle52, Obstacle53, Obstacle54, Obstacle55, Obstacle56, Obstacle57, Obstacle58, Obstacle59, Obstacle60,
            Obstacle61, Obstacle62, Obstacle63, Obstacle64, Obstacle65, Obstacle66, Obstacle67, Obstacle68, Obstacle69, Obstacle70
        };
        Transform prefab = obstacles[id - 1];

        // The switch replaces the height for listed ids. Ids that are not listed keep y = 3 from
        // loadLevel, and x and z always come from the level data.
        switch (id) {
            case 4:
            case 5:
                pos.y = 3f;
                break;
            case 6:
            case 7:
            case 9:
            case 10:
                pos.y = 1f;
                break;
            case 8:
                pos.y = 0.5f;
                break;
            case 14:
                pos.y = -4f;
                break;
            case 22:
            case 23:
            case 24:
            case 25:
            case 26:
            case 37:
            case 38:
            case 43:
            case 44:
                pos.y = 15f;
                break;
            case 32:
                pos.y = -11f;
                break;
            case 39:
            case 40:
            case 41:
                pos.y = 20f;
                break;
            case 45:
            case 46:
            case 48:
            case 49:
            case 52:
            case 53:
            case 54:
            case 55:
                pos.y = 21.5f;
                break;
            case 50:
            case 51:
            case 56:
            case 57:
                pos.y = 23f;
                break;
            case 61:
            case 62:
            case 63:
            case 64:
            case 65:
            case 66:
            case 67:
                pos.y = 0f;
                break;
            case 68:
            case 69:
            case 70:
                pos.y = 8.5f;
                break;
        }

        // The clone takes the prefab's own rotation rather than one from the level data.
        Transform instance = (Transform)Instantiate(prefab, pos, prefab.transform.rotation);
        // Id 26 is the only obstacle given a LevelEnd component here. GetComponent is assumed to
        // find one on that prefab, and the dialog boxes are copied onto it.
        if (id == 26) {
            LevelEnd levelEnd = instance.gameObject.GetComponent<LevelEnd>();
            levelEnd.levelEndDialogBox = this.levelEndDialogBox;
            levelEnd.levelEndDialogBox_Challenge = this.levelEndDialogBox_Challenge;
            levelEnd.levelEndDialogBox_Legend_20 = this.levelEndDialogBox_Legend_20;
            levelEnd.levelEndDialogBox_Kids = this.levelEndDialogBox_Kids;
        }
    }
}
