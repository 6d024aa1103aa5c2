/*
 * Runs the stable screen, where the player browses owned horses, views their stats, sells one or
 * leaves for the farm or breeding scenes. Start sets how many stalls can be browsed from a stored
 * purchase flag. The first OnGUI pass gathers the ten horse models, and SetHorses hides them all,
 * then raises and dresses one per owned horse. Arrow buttons change idxCorrent and set isMoving;
 * Update slides this object along x to that stall, and on arrival SetHorseCorrent loads the
 * horse's figures for OnGUI to draw. Selling takes two steps: estadoUI 1 turns the buttons into
 * Confirm and Cancel until the sale is confirmed and saved.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Scene_Stable : MonoBehaviour
{
    /// <summary>
    /// Runs before Start and the first OnGUI, so the shader choice is applied to all ten models
    /// before any of them is shown.
    /// </summary>
    public virtual void Awake()
    {
        SetShader();
        inicialX = this.transform.position.x;
    }
    public virtual void Main()
    {
    }
    public Transform estabuloExtra;
    public Transform horse1;
    public Transform horse10;
    public Transform horse2;
    public Transform horse3;
    public Transform horse4;
    public Transform horse5;
    public Transform horse6;
    public Transform horse7;
    public Transform horse8;
    public Transform horse9;
    public GUISkin customSkin;
    public GUISkin customSkin24;
    public GUISkin customSkin32;
    public GUISkin customSkin2;
    public Texture2D boxtexture;
    public Texture2D btndel;
    public Texture2D btnmais;
    public Texture2D btnsetaL;
    public Texture2D btnsetaR;
    /// <summary>
    /// 0 while browsing; 1 while a sale waits for confirmation, which relabels the Ok and Sell
    /// buttons as Confirm and Cancel.
    /// </summary>
    private int estadoUI;
    /// <summary>
    /// Owned horses as HorseData, in the order GetHorses returns them; entry i is shown on model
    /// horse(i+1), for up to ten entries.
    /// </summary>
    private UnityScript.Lang.Array playerHorses;
    public Texture2D headtexture;
    private float preco;
    private float push;
    private float resit;
    public Texture2D someTexture;
    private float vita;
    /// <summary>
    /// Ground height read from horse1 before any model is lifted; shown horses are put back at this
    /// y.
    /// </summary>
    private float yOriginal;
    public Texture2D uniform;
    private bool isMoving;
    private string msg;
    /// <summary>
    /// Null until the first OnGUI pass, which fills it with the ten models in stall order and calls
    /// SetHorses; Update does nothing while it is null.
    /// </summary>
    private UnityScript.Lang.Array cavalos;
    /// <summary>
    /// Horse at the current stall, or null when that stall has no owned horse; the stat panel and
    /// the sale both depend on it.
    /// </summary>
    private HorseData cavaloCorrent;
    /// <summary>
    /// Number of stalls the arrows can reach: 5 by default, raised to 10 in Start when the stable
    /// purchase key exists.
    /// </summary>
    private int horseLimit = 5;
    private int idHorse;
    /// <summary>
    /// Stall the view is at or heading to, kept within 0 to horseLimit-1 by the arrow buttons.
    /// </summary>
    private int idxCorrent;
    private float inicialX;
    private string nome;
    private Vector3 posTarget;
    private string raca;
    private string btnOkLabel = "Ok";
    private string btnSellLabel = "Sell Horse";

    public virtual void OnGUI()
    {
        // Larger skins are picked for denser screens; the iPad 3 check comes first and wins if
        // both flags are set.
        if (GameData.Instance.isIpad3)
            GUI.skin = this.customSkin32;
        else
            if (GameData.Instance.isRetina)
                GUI.skin = this.customSkin24;
            else
                GUI.skin = this.customSkin;
        // One-time setup on the first GUI pass, after Start has already fixed horseLimit.
        if (this.cavalos == null)
        {
            this.msg = string.Empty;
            this.isMoving = false;
            this.cavalos = new UnityScript.Lang.Array();
            this.cavalos.push(this.horse1);
            this.cavalos.push(this.horse2);
            this.cavalos.push(this.horse3);
            this.cavalos.push(this.horse4);
            this.cavalos.push(this.horse5);
            this.cavalos.push(this.horse6);
            this.cavalos.push(this.horse7);
            this.cavalos.push(this.horse8);
            this.cavalos.push(this.horse9);
            this.cavalos.push(this.horse10);
            this.SetHorses();
        }
        GUI.DrawTexture(new Rect(Screen.width * 0.05f, Screen.height * 0.01f, Screen.width * 0.9f, Screen.height * 0.08f), this.headtexture);
        GUI.DrawTexture(new Rect(Screen.width * 0.05f, Screen.height * 0.12f, Screen.width * 0.3398f, Screen.height * 0.64f), this.boxtexture);
        Color color = GUI.color;
        GUI.color = Color.black;
        GUI.Label(new Rect(Screen.width / 10f * 4.6f, Screen.height / 10f * 0.1f, Screen.width / 10f * 2f, Screen.height / 10f * 0.8f), "My Horses");
        GUI.color = color;
        GUI.Box(new Rect(Screen.width / 10f * 7f, Screen.height / 10f * 1.2f, Screen.width / 10f * 2.5f, Screen.height / 10f * 0.8f), RuntimeServices.op_Addition("Cash: $", GameData.Instance.userData.playerData.cash));
        GUI.Box(new Rect(Screen.width * 0.09f, Screen.height * 0.16f, Screen.width * 0.26f, Screen.height * 0.08f), this.nome);
        this.GuiMsg();
        // In browse mode Ok returns to the farm; in confirm mode it sells the selected horse,
        // saves and returns, and does nothing if no horse is selected.
        if (GUI.Button(new Rect(Screen.width / 10f * 7, Screen.height / 10f * 8.6f, Screen.width / 10f * 2, Screen.height / 10f * 0.8f), this.btnOkLabel))
        {
            this.audio.Play();
            if (this.estadoUI == 0)
                Application.LoadLevel("Scene_Farm");
            else
                if (this.cavaloCorrent != null)
                {
                    GameData.Instance.userData.playerData.SellHorse(this.cavaloCorrent);
                    GameData.Instance.SaveData();
                    Application.LoadLevel("Scene_Farm");
                }
        }
        // In browse mode a sale is only offered with a horse selected and at least two owned, so
        // the player keeps one; in confirm mode this button reads Cancel and returns to browsing,
        // which clears the message.
        if (GUI.Button(new Rect(Screen.width / 10f * 0.8f, Screen.height / 10f * 8.6f, Screen.width / 10f * 3, Screen.height / 10f * 0.8f), this.btnSellLabel))
        {
            this.audio.Play();
            if (this.estadoUI == 0)
                if (this.cavaloCorrent == null)
                {
                    this.msg = "Horse is not selected";
                }
                else
                    if (GameData.Instance.userData.playerData.GetNumHorses() < 2)
                    {
                        this.msg = "you must keep at least one horse";
                    }
                    else
                    {
                        this.msg = "You confirm the sale?";
                        this.SetEstado(1);
                    }
            else
                this.SetEstado(0);
        }
        // Breeding is hidden while a sale awaits confirmation.
        if (this.estadoUI == 0 && GUI.Button(new Rect(Screen.width / 10f * 3.9f, Screen.height / 10f * 8.6f, Screen.width / 10f * 3, Screen.height / 10f * 0.8f), "Breeding"))
            Application.LoadLevel("Scene_Breed");
        // Left arrow stops at stall 0. Only the index changes here; the selected horse is updated
        // by Update once the slide ends.
        if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.5f, Screen.width * 0.06f, Screen.height * 0.08f), this.btnsetaL))
        {
            this.audio.Play();
            if (this.idxCorrent > 0)
            {
                this.idxCorrent--;
                this.isMoving = true;
            }
        }
        // Right arrow stops at horseLimit-1, e.g. stall 4 without the stable purchase. Stalls past
        // the last owned horse can be reached and show no stats.
        if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.5f, Screen.width * 0.06f, Screen.height * 0.08f), this.btnsetaR))
        {
            this.audio.Play();
            if (this.idxCorrent < this.horseLimit - 1)
            {
                this.idxCorrent++;
                this.isMoving = true;
            }
        }
        // Stat rows are placed inside this group, so their rects are relative to its top-left
        // corner; each row is a tenth of the screen height.
        GUI.BeginGroup(new Rect(Screen.width * 0.09f, Screen.height * 0.24f, Screen.width * 0.31f, Screen.height * 0.74f));
        if (this.cavaloCorrent != null)
        {
            GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 0, Screen.width * 0.26f, Screen.height / 10 * 1), RuntimeServices.op_Addition(string.Empty, this.raca));
            GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 1, Screen.width * 0.26f, Screen.height / 10 * 1), RuntimeServices.op_Addition("Push: ", this.push));
            // Training bonuses show as a green +n beside their row, only when positive;
            // contentColor is reset to white afterwards rather than to its previous value.
            if (this.cavaloCorrent.pushPlus > 0)
            {
                GUI.contentColor = Color.green;
                GUI.Label(new Rect(Screen.width * 0.18f, Screen.height / 10 * 1, Screen.width * 0.1f, Screen.height / 10 * 1), RuntimeServices.op_Addition("+", this.cavaloCorrent.pushPlus));
                GUI.contentColor = Color.white;
            }
            GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 2, Screen.width * 0.26f, Screen.height / 10 * 1), RuntimeServices.op_Addition("Vital.: ", this.vita));
            if (this.cavaloCorrent.vitalidadePlus > 0)
            {
                GUI.contentColor = Color.green;
                GUI.Label(new Rect(Screen.width * 0.18f, Screen.height / 10 * 2, Screen.width * 0.1f, Screen.height / 10 * 1), RuntimeServices.op_Addition("+", this.cavaloCorrent.vitalidadePlus));
                GUI.contentColor = Color.white;
            }
            GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 3, Screen.width * 0.26f, Screen.height / 10 * 1), RuntimeServices.op_Addition("Resist:", this.resit));
            if (this.cavaloCorrent.resistenciaPlus > 0)
            {
                GUI.contentColor = Color.green;
                GUI.Label(new Rect(Screen.width * 0.18f, Screen.height / 10 * 3, Screen.width * 0.1f, Screen.height / 10 * 1), RuntimeServices.op_Addition("+", this.cavaloCorrent.resistenciaPlus));
                GUI.contentColor = Color.white;
            }
            GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 4, Screen.width * 0.26f, Screen.height / 10 * 1), RuntimeServices.op_Addition("Value: ", this.preco));
        }
        GUI.EndGroup();
    }
    /// <summary>
    /// Gives each animation state on the model a random speed between 0.5 and 1.7, so the idle
    /// cycles of the shown horses drift apart. UnityRuntimeServices.Update writes the changed state
    /// back through the enumerator, and CrossFade to idle is issued inside the loop, once per
    /// state.
    /// </summary>
    public virtual void SetAnimation(Transform aHorse)
    {
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(aHorse.animation);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is AnimationState))
                current = RuntimeServices.Coerce(current, typeof(AnimationState));
            AnimationState animationState = (AnimationState)current;
            animationState.speed = UnityEngine.Random.Range(0.5f, 1.7f);
            UnityRuntimeServices.Update(enumerator, animationState);
            aHorse.animation.CrossFade("idle");
        }
    }
    /// <summary>
    /// Any value other than 0 counts as confirm mode. Returning to 0 clears msg; entering confirm
    /// mode keeps msg, so the question set just before stays on screen.
    /// </summary>
    public virtual void SetEstado(int aEstado)
    {
        this.estadoUI = aEstado;
        if (this.estadoUI == 0)
        {
            this.msg = string.Empty;
            this.btnSellLabel = "Sell Horse";
            this.btnOkLabel = "Ok";
        }
        else
        {
            this.btnSellLabel = "Cancel";
            this.btnOkLabel = "Confirm";
        }
    }
    /// <summary>
    /// Clears the selection and every shown figure first, so an index below 0 or past the last
    /// owned horse leaves nothing selected. It also forces browse mode, which cancels a pending
    /// sale whenever a slide ends.
    /// </summary>
    public virtual void SetHorseCorrent(int aIdx)
    {
        this.SetEstado(0);
        this.cavaloCorrent = null;
        this.idHorse = 0;
        this.nome = string.Empty;
        this.raca = string.Empty;
        this.push = 0f;
        this.resit = 0f;
        this.vita = 0f;
        this.preco = 0f;
        if (aIdx < 0)
            return;
        if (aIdx > this.playerHorses.length - 1)
            return;
        this.cavaloCorrent = (this.playerHorses[aIdx] as HorseData);
        this.idHorse = this.cavaloCorrent.id;
        this.nome = this.cavaloCorrent.nome;
        this.raca = this.cavaloCorrent.raca;
        this.push = this.cavaloCorrent.push;
        this.resit = this.cavaloCorrent.resistencia;
        this.vita = this.cavaloCorrent.vitalidade;
        this.preco = this.cavaloCorrent.GetValorVenda();
        // Each stored stat is added to 100 and passed with its game-wide base to
        // GetValorFromPercent; vitality is then scaled by 100 for display. The price was taken
        // from GetValorVenda before these conversions.
        this.vita = GameUtil.GetValorFromPercent(GameData.Instance.vitalidadeBase, 100 + this.vita) * 100f;
        this.resit = GameUtil.GetValorFromPercent(GameData.Instance.resistenciaBase, 100 + this.resit);
        this.push = GameUtil.GetValorFromPercent(GameData.Instance.pushMaxBase, 100 + this.push);
        int maxAtt = GameUtil.GetMaxAtt(this.cavaloCorrent);
        int attTotal = GameUtil.GetAttTotal(this.cavaloCorrent);
        // Example: maxAtt 30 and attTotal 24 give "This horse can get 6 attribute pts. in
        // training"; at or above the cap the message is cleared.
        if (attTotal < maxAtt)
        {
            int remaining = maxAtt - attTotal;
            this.msg = RuntimeServices.op_Addition(RuntimeServices.op_Addition("This horse can get ", remaining.ToString()), " attribute pts. in training");
        }
        else
        {
            this.msg = string.Empty;
        }
    }
    /// <summary>
    /// Hides all ten models, then shows one per owned horse in list order; the first owned horse
    /// becomes selected, and with none the selection stays empty. Owned horses past the tenth get
    /// no model.
    /// </summary>
    public virtual void SetHorses()
    {
        HorseData horseData = null;
        this.playerHorses = GameData.Instance.userData.playerData.GetHorses();
        // Read before the lift below; reading it afterwards would store 1000.
        this.yOriginal = this.horse1.position.y;
        Vector3 position;
        position = this.horse1.position;
        // Lifting to y 1000 takes a model out of the stable; models for stalls without a horse
        // stay up there.
        position.y = 1000f;
        this.horse1.position = position;
        position = this.horse2.position;
        position.y = 1000f;
        this.horse2.position = position;
        position = this.horse3.position;
        position.y = 1000f;
        this.horse3.position = position;
        position = this.horse4.position;
        position.y = 1000f;
        this.horse4.position = position;
        position = this.horse5.position;
        position.y = 1000f;
        this.horse5.position = position;
        position = this.horse6.position;
        position.y = 1000f;
        this.horse6.position = position;
        position = this.horse7.position;
        position.y = 1000f;
        this.horse7.position = position;
        position = this.horse8.position;
        position.y = 1000f;
        this.horse8.position = position;
        position = this.horse9.position;
        position.y = 1000f;
        this.horse9.position = position;
        position = this.horse10.position;
        position.y = 1000f;
        this.horse10.position = position;
        // Clears the selection, so an empty list leaves no horse and no message.
        this.SetHorseCorrent(-1);
        if (this.playerHorses.length > 0)
        {
            position = this.horse1.position;
            position.y = this.yOriginal;
            this.horse1.position = position;
            this.SetHorseCorrent(0);
            horseData = (this.playerHorses[0] as HorseData);
            GameUtil.SetTexturesToHorses2(this.horse1, horseData.textureMainId, horseData.textureDetId, horseData.textureCrinaId);
            this.SetAnimation(this.horse1);
        }
        if (this.playerHorses.length > 1)
        {
            position = this.horse2.position;
            position.y = this.yOriginal;
            this.horse2.position = position;
            horseData = (this.playerHorses[1] as HorseData);
            GameUtil.SetTexturesToHorses2(this.horse2, horseData.textureMainId, horseData.textureDetId, horseData.textureCrinaId);
            this.SetAnimation(this.horse2);
        }
        if (this.playerHorses.length > 2)
        {
            position = this.horse3.position;
            position.y = this.yOriginal;
            this.horse3.position = position;
            horseData = (this.playerHorses[2] as HorseData);
            GameUtil.SetTexturesToHorses2(this.horse3, horseData.textureMainId, horseData.textureDetId, horseData.textureCrinaId);
            this.SetAnimation(this.horse3);
        }
        if (this.playerHorses.length > 3)
        {
            position = this.horse4.position;
            position.y = this.yOriginal;
            this.horse4.position = position;
            horseData = (this.playerHorses[3] as HorseData);
            GameUtil.SetTexturesToHorses2(this.horse4, horseData.textureMainId, horseData.textureDetId, horseData.textureCrinaId);
            this.SetAnimation(this.horse4);
        }
        if (this.playerHorses.length > 4)
        {
            position = this.horse5.position;
            position.y = this.yOriginal;
            this.horse5.position = position;
            horseData = (this.playerHorses[4] as HorseData);
            GameUtil.SetTexturesToHorses2(this.horse5, horseData.textureMainId, horseData.textureDetId, horseData.textureCrinaId);
            this.SetAnimation(this.horse5);
            // With five or more horses owned, 5 is passed to SetAchievementToSend once; the
            // PlayerPrefs key stops this on later visits.
            if (!PlayerPrefs.HasKey("avc5horses"))
            {
                MyGCManager myGCManager = new MyGCManager();
                myGCManager.SetAchievementToSend(5);
                PlayerPrefs.SetInt("avc5horses", 1);
            }
        }
        if (this.playerHorses.length > 5)
        {
            position = this.horse6.position;
            position.y = this.yOriginal;
            this.horse6.position = position;
            horseData = (this.playerHorses[5] as HorseData);
            GameUtil.SetTexturesToHorses2(this.horse6, horseData.textureMainId, horseData.textureDetId, horseData.textureCrinaId);
            this.SetAnimation(this.horse6);
        }
        if (this.playerHorses.length > 6)
        {
            position = this.horse7.position;
            position.y = this.yOriginal;
            this.horse7.position = position;
            horseData = (this.playerHorses[6] as HorseData);
            GameUtil.SetTexturesToHorses2(this.horse7, horseData.textureMainId, horseData.textureDetId, horseData.textureCrinaId);
            this.SetAnimation(this.horse7);
        }
        if (this.playerHorses.length > 7)
        {
            position = this.horse8.position;
            position.y = this.yOriginal;
            this.horse8.position = position;
            horseData = (this.playerHorses[7] as HorseData);
            GameUtil.SetTexturesToHorses2(this.horse8, horseData.textureMainId, horseData.textureDetId, horseData.textureCrinaId);
            this.SetAnimation(this.horse8);
        }
        if (this.playerHorses.length > 8)
        {
            position = this.horse9.position;
            position.y = this.yOriginal;
            this.horse9.position = position;
            horseData = (this.playerHorses[8] as HorseData);
            GameUtil.SetTexturesToHorses2(this.horse9, horseData.textureMainId, horseData.textureDetId, horseData.textureCrinaId);
            this.SetAnimation(this.horse9);
        }
        if (this.playerHorses.length > 9)
        {
            position = this.horse10.position;
            position.y = this.yOriginal;
            this.horse10.position = position;
            horseData = (this.playerHorses[9] as HorseData);
            GameUtil.SetTexturesToHorses2(this.horse10, horseData.textureMainId, horseData.textureDetId, horseData.textureCrinaId);
            this.SetAnimation(this.horse10);
        }
    }
    /// <summary>
    /// The usashader preference counts as 1 when absent; only a stored 0 switches the Cylinder_001
    /// child of each model to Self-Illumin/Diffuse. Renderer.material gives each model its own
    /// material instance, so the shared asset is left as it was.
    /// </summary>
    public virtual void SetShader()
    {
        int num = 1;
        if (PlayerPrefs.HasKey("usashader"))
            num = PlayerPrefs.GetInt("usashader");
        if (num == 0)
        {
            this.horse1.FindChild("Cylinder_001").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
            this.horse2.FindChild("Cylinder_001").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
            this.horse3.FindChild("Cylinder_001").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
            this.horse4.FindChild("Cylinder_001").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
            this.horse5.FindChild("Cylinder_001").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
            this.horse6.FindChild("Cylinder_001").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
            this.horse7.FindChild("Cylinder_001").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
            this.horse8.FindChild("Cylinder_001").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
            this.horse9.FindChild("Cylinder_001").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
            this.horse10.FindChild("Cylinder_001").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
        }
    }
    /// <summary>
    /// Draws a backing box and the text only when msg is non-empty; OnGUI empties msg on its first
    /// pass, before this is first called.
    /// </summary>
    private void GuiMsg()
    {
        if (this.msg != string.Empty)
        {
            GUI.Box(new Rect(Screen.width * 0.08f, Screen.height * 0.77f, Screen.width * 0.8f, Screen.height * 0.08f), string.Empty);
            GUI.Label(new Rect(Screen.width * 0.085f, Screen.height * 0.77f, Screen.width * 0.75f, Screen.height * 0.08f), this.msg);
        }
    }
    /// <summary>
    /// Maps the stall index to the x this object slides to: 0 gives 28 and 1 gives 10, then each
    /// stall is 15 to 18 lower, down to -108 for 8. Any other index, 9 included, gives -126.
    /// </summary>
    private int GetTargetX()
    {
        if (this.idxCorrent == 0)
        {
            return 28;
        }
        if (this.idxCorrent == 1)
        {
            return 10;
        }
        if (this.idxCorrent == 2)
        {
            return -5;
        }
        if (this.idxCorrent == 3)
        {
            return -22;
        }
        if (this.idxCorrent == 4)
        {
            return -40;
        }
        if (this.idxCorrent == 5)
        {
            return -58;
        }
        if (this.idxCorrent == 6)
        {
            return -76;
        }
        if (this.idxCorrent == 7)
        {
            return -94;
        }
        if (this.idxCorrent != 8)
        {
            return -126;
        }
        return -108;
    }
    /// <summary>
    /// Refreshes hasStable and hasTrain from whether their PlayerPrefs keys exist. With the stable
    /// bought, ten stalls can be browsed; otherwise the limit stays 5, and five planes of the extra
    /// stable, when one is assigned, have their renderers turned off.
    /// </summary>
    public virtual void Start()
    {
        bool flag = true;
        if (PlayerPrefs.HasKey(GameUtil.PROD_STABLE))
            GameData.GetInstance().hasStable = true;
        else
            GameData.GetInstance().hasStable = false;
        if (PlayerPrefs.HasKey(GameUtil.PROD_TRAIN))
            GameData.GetInstance().hasTrain = true;
        else
            GameData.GetInstance().hasTrain = false;
        if (GameData.GetInstance().hasStable == flag)
        {
            this.horseLimit = 10;
            return;
        }
        if (this.estabuloExtra)
        {
            this.estabuloExtra.FindChild("Plane_000").renderer.enabled = false;
            this.estabuloExtra.FindChild("Plane_001").renderer.enabled = false;
            this.estabuloExtra.FindChild("Plane_003").renderer.enabled = false;
            this.estabuloExtra.FindChild("Plane_004").renderer.enabled = false;
            this.estabuloExtra.FindChild("Plane_011").renderer.enabled = false;
            return;
        }
    }
    /// <summary>
    /// Eases this object toward the stall's x, covering distance × 2 × deltaTime each frame.
    /// Example: going from 28 toward 10 at deltaTime 0.02, a distance of -18 moves it by -0.72, to
    /// 27.28. Once the gap measured before the step is under 0.5, movement stops and the horse at
    /// that stall is selected.
    /// </summary>
    public virtual void Update()
    {
        if (this.isMoving)
        {
            if (this.cavalos == null)
                return;
            float distance = this.GetTargetX() - this.transform.position.x;
            float newX = this.transform.position.x + distance * (Time.deltaTime * 2f);
            Vector3 position = this.transform.position;
            position.x = newX;
            this.transform.position = position;
            if (distance <= -0.5 || distance >= 0.5)
                return;
            this.isMoving = false;
            this.SetHorseCorrent(this.idxCorrent);
            return;
        }
    }
}
