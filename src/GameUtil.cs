/*
 * Static helpers for horse attributes, screen checks and textures, plus one instance method,
 * SimulaEvents, that awards points to the horses in GameData's events. The attribute caps combine
 * the constants below with a PlayerPrefs key. The texture helpers load from Resources by built
 * path names and assign the result to named child transforms of a horse model.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class GameUtil {
	
	/// <summary>
	/// Caps on added attribute points: the plain pair applies when paiId is 0 and the _NOVOS pair
	/// otherwise, as GetMaxAtt and GetMaxAttIndividual choose.
	/// </summary>
	[NonSerialized] public static int MAX_ATRIBUTOS_PLUS = 6;
	[NonSerialized] public static int MAX_INDIVIDUAL_PLUS = 4;
	
	[NonSerialized] public static int MAX_ATRIBUTOS_PLUS_NOVOS = 18;
	[NonSerialized] public static int MAX_INDIVIDUAL_PLUS_NOVOS = 9;
	
	[NonSerialized] public static int VALOR_FIRST_BREED = 500;
	[NonSerialized] public static int VALOR_BREED = 2000;
	
	[NonSerialized] public static int PTS_TRAIN_PACK = 6;
	[NonSerialized] public static int PTS_TRAIN_INDIVIDUAL = 3;
	
	[NonSerialized] public static string PROD_HORSECOINS = "horsecoins2free";
	[NonSerialized] public static string PROD_TRAIN = "horsetrain2free";
	[NonSerialized] public static string PROD_STABLE = "horsetstable2free";
	[NonSerialized] public static string PROD_FULL = "h2fullpack";
	
	[NonSerialized] public static string FULLPACK = "h2fullpack";

	

	/// <summary>
	/// Returns aPercent percent of aValorMain: 200 and 15 give 30.
	/// </summary>
	public static float GetValorFromPercent (float aValorMain, float aPercent ){
		return (aValorMain * aPercent)/100;
	}
	
	/// <summary>
	/// For each event, ranks its horses by a randomized score and adds points by rank. The award is
	/// (pontuacaoMedia / current pontos) * (pointBoost - 4*j): with boost 30, average 100 and 50
	/// points, the third horse (j=2) gets 2*22 = 44. Horses with fewer points gain more.
	/// </summary>
	public virtual  void SimulaEvents (){
		EventoData ed = null;
		HorseData horseData = null;
		float mediaEvento = 0.0f;
		float eventoHorsePontos = 0.0f;
		int pointBoost = 30;
		
		for(int i = 0; i < GameData.Instance.eventos.length; i++){
			ed = GameData.Instance.eventos[i] as EventoData;
			// Reset for each event: 30 by default, 35 for grupoBase 2 and 40 for grupoBase 1.
			pointBoost = 30;
			if (ed.grupoBase==2) pointBoost = 35;
			else if (ed.grupoBase==1) pointBoost = 40;
				
			
			Array horseAux = new Array();
			horseAux.Clear();
			for(int j = 0; j < ed.cavalos.length; j++){
				horseData = ed.cavalos[j] as HorseData;
				horseData.auxiliar = 50 + horseData.push + horseData.resistencia + horseData.vitalidade + UnityEngine.Random.Range(0, 10);
				horseAux.Push(horseData);				
			}
			// Sorted descending, so j=0 is the highest auxiliar and receives the largest award.
			horseAux.Sort((x, y) => Compare2(y as HorseData, x as HorseData));
			
			
			for(int j = 0; j < horseAux.length; j++){
				horseData = horseAux[j] as HorseData;
				// The flag keeps a horse from being awarded twice; this method never clears it, so
				// later calls skip horses already scored.
				if (!horseData.pontosJaCalculado){
					mediaEvento = ed.pontuacaoMedia;
					eventoHorsePontos = horseData.pontos ;
					horseData.pontosEvento =  (int)( (mediaEvento / eventoHorsePontos) * (pointBoost-(4*j)) );
					horseData.pontos = horseData.pontos + horseData.pontosEvento;
					horseData.pontosJaCalculado = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Orders ascending by the sum of push, vitalidade and resistencia, with the difference cast to
	/// int.
	/// </summary>
	public static int Compare(HorseData a , HorseData b){
        return (int)(a.push+a.vitalidade+a.resistencia - (b.push+b.vitalidade+b.resistencia));
    }
    public static int Compare2(HorseData a , HorseData b){
        return (int)(a.auxiliar - b.auxiliar);
    }
	
	/// <summary>
	/// Formats as minutes:seconds:milliseconds; 75.25 gives "01:15:250".
	/// Zero shows "-".
	/// </summary>
	public static string secondsToTime(float t){
		if (t==0) return "-";
		
		int minutes = (int)Mathf.Floor(t/60);
		int seconds = (int)Mathf.Floor(t-(minutes*60));
		int ms = (int)(t*1000);
		ms=ms%1000;
		
		
		return minutes.ToString("00") +":"+
               seconds.ToString("00") +":"+
               ms.ToString("000");
	}	
	
	
	/// <summary>
	/// Mirrors y against the screen height and keeps the size: y 100 on a 768-high screen becomes
	/// 668.
	/// </summary>
	public static Rect GetRectInvertido (Rect aRec){
		return new Rect(aRec.x, Screen.height -  aRec.y, aRec.width, aRec.height);
	}	

	/// <summary>
	/// Skips id 0. Builds textureBreed on first use and caches it on the HorseData before assigning
	/// it to Armature/reference; SetTextureToHorse2 does the same for Cylinder_001.
	/// </summary>
	public static void SetTextureToHorse (Transform aHorseTrans, HorseData aHorse){
		if (aHorse.id==0) return;
		if (aHorse.textureBreed==null) aHorse.textureBreed = MudaTextura(aHorse.textureBase, aHorse.corVar);
		aHorseTrans.FindChild("Armature").FindChild("reference").renderer.material.mainTexture = aHorse.textureBreed;
	}
	
	public static void SetTextureToHorse2 (Transform aHorseTrans, HorseData aHorse){
		if (aHorse.id==0) return;
		if (aHorse.textureBreed==null) aHorse.textureBreed = MudaTextura(aHorse.textureBase, aHorse.corVar);
		aHorseTrans.FindChild("Cylinder_001").renderer.material.mainTexture = aHorse.textureBreed;
	}
	
	public static string GetTextureRandom (){
		
		// Group choice from 0..99: up to 34 keeps cavalosG1 (35 values), 35 to 66 picks cavalosG2
		// and 67 to 99 picks cavalosG3.
		Array cavalosG = GameData.Instance.cavalosG1;
		int nGrupoRand = UnityEngine.Random.Range(0,100);
		if (nGrupoRand>34) cavalosG = GameData.Instance.cavalosG2;
		if (nGrupoRand>66) cavalosG = GameData.Instance.cavalosG3;
		HorseData horseData = null;
		// Random.Range with ints excludes the max, so any horse of the chosen group may be picked.
		nGrupoRand = UnityEngine.Random.Range(0,cavalosG.length);
		horseData = cavalosG[nGrupoRand] as HorseData;
		return horseData.textura;
	}
	
  	public static Texture2D MudaTextura (string aTextureBase, float aVariacao){	
		return Resources.Load("Textures/Cavalos/"+aTextureBase, typeof(Texture2D)) as Texture2D;
	}
	
  	public static Texture2D MudaTexturaOld (string aTextureBase, float aVariacao){
		
		// A copy is made so pixel edits leave the loaded asset unchanged; GetPixels needs a
		// readable texture.
		Texture2D TextureEscolhida = UnityEngine.Object.Instantiate(Resources.Load("Textures/Cavalos/"+aTextureBase, typeof(Texture2D)) as Texture2D) as Texture2D;
		float incrementoRGB = 1 + (aVariacao/100);
		
		Color[] colorPicker = new Color[]{ Color.red, Color.green, Color.blue};
		int niveisMipMap = Mathf.Min(3,TextureEscolhida.mipmapCount);
		
		for (int l= 0 ; l < niveisMipMap ; l++){
			Color[] pixels = TextureEscolhida.GetPixels(l);
			for (int i=0 ; i< pixels.Length ; i++){			
				Color color = pixels[i];		
				// Only pixels with all three channels below 0.98 are scaled by 1 + aVariacao/100
				// (10 gives 1.1), so near-white areas keep their color.
				if (color.r < 0.98f && color.g < 0.98f && color.b < 0.98f){
					color.r = color.r * incrementoRGB;
					color.g = color.g * incrementoRGB;
					color.b = color.b * incrementoRGB;
				}
				pixels[i] = color;
			}
			
			TextureEscolhida.SetPixels(pixels, l);
		}
		
		// Uploads the edited levels without recomputing mipmaps, so any level past the third keeps
		// its original colors.
		TextureEscolhida.Apply(false);
		
		
		return TextureEscolhida;
	}
	
	
	/// <summary>
	/// The base cap is 6, or 18 when paiId is not 0, plus 6 when the PROD_TRAIN key exists, so such
	/// a horse with the key gets 24. GetMaxAttIndividual follows the same rule with 4, 9 and 3.
	/// </summary>
	public static int GetMaxAtt (HorseData aHorse){		
		int nMax = MAX_ATRIBUTOS_PLUS;
		if (aHorse.paiId==0) nMax = MAX_ATRIBUTOS_PLUS;
		else nMax = MAX_ATRIBUTOS_PLUS_NOVOS;
		
		if (PlayerPrefs.HasKey(PROD_TRAIN)) nMax = nMax + PTS_TRAIN_PACK;
		
						
		return nMax;
	}	
	
	public static int GetMaxAttIndividual (HorseData aHorse){		
		int nMax = MAX_INDIVIDUAL_PLUS;
		if (aHorse.paiId==0) nMax = MAX_INDIVIDUAL_PLUS;
		else nMax = MAX_INDIVIDUAL_PLUS_NOVOS;
		
		if (PlayerPrefs.HasKey(PROD_TRAIN)) nMax = nMax + PTS_TRAIN_INDIVIDUAL;
			
		return nMax;
	}
	
	public static int GetAttTotal (HorseData aHorse){		
		return aHorse.pushPlus + aHorse.vitalidadePlus + aHorse.resistenciaPlus;
	}

	public static string GetFullUrl (){
		return "http://itunes.apple.com/app/Races-Horses-Champions-for-iPhone/id474236235&mt8";
	}
	
	/// <summary>
	/// True for a width of 960 or when both sides are at most 1024. GetIsPad3 needs both sides
	/// above 1024, so a 1280x800 screen matches neither.
	/// </summary>
	public static bool GetIsRetina (){
		return (Screen.width == 960 || (Screen.width <= 1024 && Screen.height <= 1024));
	}
	
	public static bool GetIsPad3 (){
		return (Screen.width > 1024 && Screen.height > 1024);
	}

		
	/// <summary>
	/// Index 3 gives Base03, detail03 and Crina03. The body is Cylinder_001 or else horseHP, the
	/// detail goes on its second material when one exists, and the mane goes on horseHP_001. A
	/// texture that fails to load leaves the current one.
	/// </summary>
	public static void SetTexturesToHorses2 (Transform aHorse, int aTextMain, int aTextDet, int aTextCrina){
		
		string textName = "Base0" + aTextMain;
		string detailName = "detail0" + aTextDet;
		string crinaName = "Crina0" + aTextCrina;
		
		Texture2D texEscolhida = null;
		Transform horseModel = aHorse.FindChild("Cylinder_001");
		if (horseModel==null) horseModel = aHorse.FindChild("horseHP");	
		if (horseModel==null) return;		
		
		texEscolhida = (Texture2D)Resources.Load("Textures/2.0/cavalos/" + textName, typeof(Texture2D));
		if (texEscolhida) horseModel.renderer.material.mainTexture = texEscolhida;
				
		if (horseModel.renderer.materials.Length > 1) {
			texEscolhida = (Texture2D)Resources.Load("Textures/2.0/cavalos/" + detailName, typeof(Texture2D));
			if (texEscolhida) horseModel.renderer.materials[1].mainTexture = texEscolhida;
		} 
		
		horseModel = aHorse.FindChild("horseHP_001");	
		if (horseModel==null) return; 
		texEscolhida = (Texture2D)Resources.Load("Textures/2.0/cavalos/" + crinaName, typeof(Texture2D));
		if (texEscolhida) horseModel.renderer.material.mainTexture = texEscolhida;
	}
	
	/// <summary>
	/// Builds boy/jk0N or girl/jk0NW under Textures/Jokeys/Jkys2, and leaves the jockey untouched
	/// when the Jokey child or the texture is missing.
	/// </summary>
	public static void SetTextureToJokey (Transform aHorse, int aTexture, bool aMasculino){
		
		Texture2D texEscolhida = null;

		Transform jokeyModel = aHorse.FindChild("Jokey");
		
		string path = "Textures/Jokeys/Jkys2/";
		if (aMasculino) {
			path += "boy/jk0";
			path += aTexture;
		}
		else {
			path += "girl/jk0";
			path += aTexture;
			path += "W";
		}
		
		if (jokeyModel == null) return;
		texEscolhida = (Texture2D)Resources.Load(path, typeof(Texture2D));
		if (texEscolhida==null) return;
		jokeyModel.renderer.material.mainTexture = texEscolhida;
		
		
	}	
	
	
 
 
}
