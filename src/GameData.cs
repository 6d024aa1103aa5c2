/*
 * Keeps the game's saved state and its horse catalogue in one lazily created shared instance.
 * LoadOrCreate builds the fixed catalogue into three group arrays. It then either writes default
 * player data, or reads the XML file under the persistent data path and restores the scores of
 * horses whose paiId is 0. Finally it pulls player settings, bred horses and per-horse bonuses
 * from PlayerPrefs. SaveData runs the reverse path: it gathers those scores into userData,
 * serializes it to XML, overwrites the file and writes the same PlayerPrefs keys. Horses with
 * paiId above 0 live only in PlayerPrefs under index-suffixed keys, while the catalogue is rebuilt
 * from code on every load.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class GameData{
	
	// Fields:
	[NonSerialized]
	public static GameData Instance = null;
	/// <summary>
	/// Directory of the save file. GetInstance sets it to Application.persistentDataPath, and
	/// FileExists, CreateXML and LoadXML join it to _FileName with a '/'. An instance made with new
	/// and left unset yields the path "/" + _FileName.
	/// </summary>
	public string 	_FileLocation;
	/// <summary>
	/// File name shared by the existence check, the writer and the reader, so renaming it here
	/// moves all three together.
	/// </summary>
	public string 	_FileName = "RHCData.xml";
	/// <summary>
	/// Player record plus the three score lists that go into the XML file; on load, the
	/// deserialized object replaces it wholesale.
	/// </summary>
	public UserData userData;
	/// <summary>
	/// XML text in transit between steps: SaveData fills it just before CreateXML writes it, and
	/// LoadXML fills it just before LoadOrCreate deserializes it.
	/// </summary>
	private string 	_data;
	/// <summary>
	/// Horses of one group, filled first by CreateHorses and then extended by LoadPlayerPrefs with
	/// bred horses. This order matters because saved scores are matched back by position in the
	/// array.
	/// </summary>
	public Array 	cavalosG1 = new Array();
	public Array 	cavalosG2 = new Array();
	public Array 	cavalosG3 = new Array();
	public float 	pushMaxBase = 100;
	public float 	resistenciaBase = 70;
	public float 	vitalidadeBase = 0.8f;
	public int 		fluxoEstado = 0;
	public EventoData eventoSel;
	public Array eventos;
	/// <summary>
	/// LoadOrCreate overwrites this before and after each step, so after an exception it names the
	/// last step that began or finished.
	/// </summary>
	public string strDebug = "init";
	
	/// <summary>
	/// Highest horse id known: CreateHorses sets it to 90, the id of its last horse, and loading
	/// bred horses raises it for any larger stored id.
	/// </summary>
	public int maxId;
	/// <summary>
	/// Set from the 'breedslen' key and zero when the key is missing. It counts stored entries,
	/// including any whose grupo matched no array.
	/// </summary>
	public int numBreeds;
	public bool isRetina;
	public bool isIpad3;
	
	public bool 	hasStable = true;
	public bool 	hasTrain = true;
	public bool 	isFull = true;
	
	/// <summary>
	/// Creates the shared instance on the first call only, giving it the file location and an empty
	/// UserData. Later calls return that same object and load nothing, so LoadOrCreate still has to
	/// be called once before data is read.
	/// </summary>
	public static GameData GetInstance() {
		if (Instance == null) {
			Instance = new GameData ();
			Instance._FileLocation = Application.persistentDataPath;
			Instance.userData = new UserData ();
		}
		return Instance;
	}
	
	// misc
	public static string GetiPhoneDocumentsPath() {
		// Drops the last five characters of dataPath; for "/x/App.app/Data" this leaves
		// "/x/App.app". A dataPath shorter than five characters makes Substring throw.
		string path = Application.dataPath.Substring (0, Application.dataPath.Length - 5);
		// Cuts at the last '/', so "/x/App.app" becomes "/x" and the method returns
		// "/x/Documents". If no '/' remains, LastIndexOf gives -1 and Substring throws.
		path = path.Substring (0, path.LastIndexOf ("/"));
		return path + "/Documents";
	}
	
	/// <summary>
	/// Needs userData and _FileLocation already set, as GetInstance does. CreateHorses appends the
	/// whole catalogue on every call, so the group arrays must be empty beforehand or the index
	/// matching of scores below no longer lines up.
	/// </summary>
	public virtual void LoadOrCreate() {
		
		// The catalogue must exist before scores are restored into it and before bred horses are
		// appended after it.
		CreateHorses ();
		strDebug = "create horses";
		HorseData h;
		int i;
		bool isResetScore = false;
		
		// First run: nothing to read, so defaults are built and saved at once. That save also
		// writes PlayerPrefs, and isResetScore stays false on this path.
		if (!FileExists ()) {
			strDebug = "Arquivo nao existe";
			CreateDefaultData ();
			strDebug = "createDefaultData";
			SaveData ();
			strDebug = "SaveData";
		} else {
			strDebug = "Arquivo existe";
			LoadXML ();
			// The cast holds because DeserializeObject builds its serializer for UserData. Any
			// playerData set earlier is discarded here.
			userData = (UserData)DeserializeObject ( _data);
			h = null;
			// Starts true and is cleared by any restored score other than 100; scores of 100, 100
			// and 90 leave it false, while all 100 keep it true.
			isResetScore = true;
			// SaveData stored scores in array order for paiId 0 horses only. At this point the
			// arrays hold only what CreateHorses added, because bred horses are appended later in
			// LoadPlayerPrefs. Array index i therefore meets list index i while no horse here has
			// a nonzero paiId. The saved list needs at least as many entries as the array, or the
			// indexed read fails.
			for (i = 0; i < cavalosG1.length; i++) { h = (HorseData) cavalosG1[i]; if(h.paiId == 0) { h.pontos = (int) userData.cavalosG1Pts[i]; if(h.pontos != 100) isResetScore = false; } }
			for (i = 0; i < cavalosG2.length; i++) { h = (HorseData) cavalosG2[i]; if(h.paiId == 0) { h.pontos = (int) userData.cavalosG2Pts[i]; if(h.pontos != 100) isResetScore = false;}}
			for (i = 0; i < cavalosG3.length; i++) { h = (HorseData) cavalosG3[i]; if(h.paiId == 0) { h.pontos = (int) userData.cavalosG3Pts[i]; if(h.pontos != 100) isResetScore = false;}}
		}
		strDebug = "Vai ler Prefs";
		// PlayerPrefs are applied after the XML or the defaults, so any player field that has a
		// stored key overrides the value from the file or from CreateDefaultData.
		LoadPlayerPrefs(isResetScore);
		strDebug = "Leu Prefs";
	}
		
	/// <summary>
	/// Rebuilds the three score lists from scratch on every save, then serializes userData,
	/// overwrites the file and writes PlayerPrefs, in that order.
	/// </summary>
	public virtual void SaveData() {
		
		userData.cavalosG3Pts = new Array ();
		userData.cavalosG2Pts = new Array ();
		userData.cavalosG1Pts = new Array ();
		
		HorseData h = null;
		int i;
		// Only horses with paiId 0 contribute, in array order; LoadOrCreate relies on exactly this
		// order to match scores back by index. Bred horses are skipped because their data goes to
		// PlayerPrefs instead.
		for (i = 0; i < cavalosG1.length; i++) { h = (HorseData) cavalosG1[i];  if(h.paiId == 0) userData.cavalosG1Pts.push ( h.pontos ); }
		for (i = 0; i < cavalosG2.length; i++) { h = (HorseData) cavalosG2[i];  if(h.paiId == 0) userData.cavalosG2Pts.push ( h.pontos ); }
		for (i = 0; i < cavalosG3.length; i++) { h = (HorseData) cavalosG3[i];  if(h.paiId == 0) userData.cavalosG3Pts.push ( h.pontos ); }
		
		// Serializing after the lists are rebuilt puts the current scores into the XML text.
		_data = SerializeObject ( userData );
		CreateXML ();
		
		// PlayerPrefs are written after the file, so if writing the file throws, the prefs from
		// the previous save remain.
		SavePlayerPrefs();
	}
	
	public virtual bool 	FileExists(){
		// Built the same way as in CreateXML and LoadXML, so all three refer to one file.
		FileInfo t = new FileInfo ( _FileLocation + "/" + _FileName );
		return t.Exists;
	}
	
	public virtual string 	UTF8ByteArrayToString( byte[] characters ) {
		
		// Paired with StringToUTF8ByteArray: SerializeObject decodes the serializer's bytes here,
		// and the reverse conversion feeds DeserializeObject, so the XML round-trips through UTF-8
		// in both directions.
		UTF8Encoding encoding = new UTF8Encoding ();
		return encoding.GetString ( characters );
	}
	
	public virtual byte[] 	StringToUTF8ByteArray( string pXmlString ){
		
		// Encodes the stored XML string back to bytes for the MemoryStream that DeserializeObject
		// reads from.
		UTF8Encoding encoding = new UTF8Encoding();
		return encoding.GetBytes ( pXmlString );
	}
	
	/// <summary>
	/// The serializer is built for UserData whatever pObject is, so pObject must be a UserData or
	/// Serialize throws.
	/// </summary>
	public virtual string 	SerializeObject( object pObject ){
		string XmlizedString = null;
		MemoryStream memoryStream = new MemoryStream ();
		XmlSerializer xs = new XmlSerializer ( typeof(UserData) );
		// The XmlTextWriter writes UTF-8 bytes straight into memoryStream.
		XmlTextWriter xmlTextWriter = new XmlTextWriter ( memoryStream, Encoding.UTF8);
		xs.Serialize ( xmlTextWriter, pObject );
		// BaseStream hands back the same MemoryStream given to the writer; its full byte content
		// is then decoded into the returned string.
		memoryStream = (MemoryStream) xmlTextWriter.BaseStream;
		XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
		return XmlizedString;
	}
	
	/// <summary>
	/// Returns object, which LoadOrCreate casts to UserData. Malformed or non-UserData XML makes
	/// Deserialize throw, and LoadOrCreate does not catch it.
	/// </summary>
	public virtual object 	DeserializeObject(string pXmlizedString){
		XmlSerializer xs = new XmlSerializer(typeof(UserData));
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		return xs.Deserialize(memoryStream);
	}
	
	public virtual void CreateXML(){
		StreamWriter writer = null;
		FileInfo t = new FileInfo ( _FileLocation + "/" + _FileName );
		// Both branches call CreateText, which creates the file or truncates an existing one, so
		// the file ends up holding exactly _data either way.
		if (t.Exists == false) {
			writer = t.CreateText ();
		} else {
			writer = t.CreateText ();
		}
		// Close flushes the writer, so the text reaches the file only once this line runs.
		writer.Write (_data);
		writer.Close ();
	}
	
	public virtual void LoadXML(){
		// File.OpenText throws if the file is missing; LoadOrCreate calls this only after
		// FileExists returned true.
		StreamReader  r = File.OpenText ( _FileLocation + "/" + _FileName );
		string _info = r.ReadToEnd ();
		r.Close ();
		_data = _info;
	}
	
	public virtual void CreateDefaultData() {
		
		// Replaces playerData with a fresh object, so no earlier player values survive this call.
		userData.playerData = new PlayerData ();
		
		// In LoadOrCreate, LoadPlayerPrefs runs after this, so any of these starting values is
		// overwritten when its PlayerPrefs key exists.
		userData.playerData.nome	= "My name";
		userData.playerData.cash	= 9999999;
		userData.playerData.uniforme = 1;
		userData.playerData.genero 	= 0;
		userData.playerData.corridas= 0;
		userData.playerData.vitorias= 0;
		// All ten horse slots start at 0; no horse in the catalogue has id 0.
		userData.playerData.idCavalo1 = 0;
		userData.playerData.idCavalo2 = 0;
		userData.playerData.idCavalo3 = 0;
		userData.playerData.idCavalo4 = 0;
		userData.playerData.idCavalo5 = 0;
		userData.playerData.idCavalo6 = 0;
		userData.playerData.idCavalo7 = 0;
		userData.playerData.idCavalo8 = 0;
		userData.playerData.idCavalo9 = 0;
		userData.playerData.idCavalo10 = 0;
		userData.playerData.usaAcceleromter = 1;
	}
	
	/// <summary>
	/// Each player field is read only when its key exists, so for missing keys the values from the
	/// XML or from CreateDefaultData stand. The bred-horse and bonus sections below follow the same
	/// key names that SavePlayerPrefs writes.
	/// </summary>
	public virtual void LoadPlayerPrefs(bool aResetScore){
		
		if ( PlayerPrefs.HasKey ("nome"))       		userData.playerData.nome 	= PlayerPrefs.GetString("nome");
		if ( PlayerPrefs.HasKey ("uniforme"))       	userData.playerData.uniforme= PlayerPrefs.GetInt("uniforme");
		if ( PlayerPrefs.HasKey ("genero"))       		userData.playerData.genero 	= PlayerPrefs.GetInt("genero");
		// Any stored race count above 0 switches usaAcceleromter to 0. The 'usaaccelerometer' key
		// is read further down, so when it exists its value wins: corridas 3 with no such key
		// gives 0, and with the key set to 1 gives 1.
		if ( PlayerPrefs.HasKey ("corridas") ) {
			userData.playerData.corridas= PlayerPrefs.GetInt("corridas");
			if(userData.playerData.corridas > 0) userData.playerData.usaAcceleromter = 0;
		}
		if ( PlayerPrefs.HasKey ("vitorias"))       	userData.playerData.vitorias= PlayerPrefs.GetInt("vitorias");
		// cash is stored as a float key, matching SetFloat in SavePlayerPrefs.
		if ( PlayerPrefs.HasKey ("cash"))       		userData.playerData.cash	= PlayerPrefs.GetFloat("cash");
		if ( PlayerPrefs.HasKey ("idCavalo1")) 		 	userData.playerData.idCavalo1 = PlayerPrefs.GetInt("idCavalo1");
		if ( PlayerPrefs.HasKey ("idCavalo2")) 		 	userData.playerData.idCavalo2 = PlayerPrefs.GetInt("idCavalo2");
		if ( PlayerPrefs.HasKey ("idCavalo3"))		 	userData.playerData.idCavalo3 = PlayerPrefs.GetInt("idCavalo3");
		if ( PlayerPrefs.HasKey ("idCavalo4")) 		 	userData.playerData.idCavalo4 = PlayerPrefs.GetInt("idCavalo4");
		if ( PlayerPrefs.HasKey ("idCavalo5")) 		 	userData.playerData.idCavalo5 = PlayerPrefs.GetInt("idCavalo5");
		if ( PlayerPrefs.HasKey ("idCavalo6")) 		 	userData.playerData.idCavalo6 = PlayerPrefs.GetInt("idCavalo6");
		if ( PlayerPrefs.HasKey ("idCavalo7"))  		userData.playerData.idCavalo7 = PlayerPrefs.GetInt("idCavalo7");
		if ( PlayerPrefs.HasKey ("idCavalo8")) 		 	userData.playerData.idCavalo8 = PlayerPrefs.GetInt("idCavalo8");
		if ( PlayerPrefs.HasKey ("idCavalo9")) 		 	userData.playerData.idCavalo9 = PlayerPrefs.GetInt("idCavalo9");
		if ( PlayerPrefs.HasKey ("idCavalo10"))  		userData.playerData.idCavalo10 = PlayerPrefs.GetInt("idCavalo10");
		if ( PlayerPrefs.HasKey ("usaaccelerometer")) 	userData.playerData.usaAcceleromter = PlayerPrefs.GetInt("usaaccelerometer");
		
		// Reset before reading, so a missing 'breedslen' key leaves zero rather than the previous
		// count.
		numBreeds = 0;
		
		HorseData h = null;
		
		// Bred horses are rebuilt one per index from 0 to len-1, using key names suffixed with
		// that index, as SavePlayerPrefs writes them. Keys at indices of len or more, left by an
		// earlier and longer save, are not read.
		if(PlayerPrefs.HasKey("breedslen")) {
			int i = 0;
			h = null;
			int len = PlayerPrefs.GetInt("breedslen");
			numBreeds = len;
			for (i = 0; i < len; i++) {
				h = new HorseData();
				h.nome = PlayerPrefs.GetString("breednome" + i);
				h.id = PlayerPrefs.GetInt("breedid" + i);
				h.raca = PlayerPrefs.GetString("breedraca" + i);
				h.push = PlayerPrefs.GetFloat("breedpush" + i);
				h.resistencia = PlayerPrefs.GetFloat("breedresist" + i);
				h.vitalidade = PlayerPrefs.GetFloat("breedvita" + i);
				h.valor = PlayerPrefs.GetInt("breedvalor" + i);
				// textura and textureBase are both read from the same "breedtexture" key.
				// SavePlayerPrefs writes textureBase to that key last, so both fields come back
				// holding the saved textureBase.
				h.textura = PlayerPrefs.GetString("breedtexture" + i);
				h.genero = PlayerPrefs.GetInt("breedgenero" + i);
				h.grupo = PlayerPrefs.GetInt("breedgrupo" + i);
				h.paiId = PlayerPrefs.GetInt("breedpaiid" + i);
				h.maeId = PlayerPrefs.GetInt("breedmaeid" + i);
				h.textureBase = PlayerPrefs.GetString("breedtexture" + i);
				h.corVar = PlayerPrefs.GetInt("breedcorvar" + i);
				h.textureMainId = PlayerPrefs.GetInt("breedtmainid" + i);
				h.textureCrinaId = PlayerPrefs.GetInt("breedtcrinaid" + i);
				h.textureDetId = PlayerPrefs.GetInt("breedtdetid" + i);
				
				// grupo decides the target array. A value outside 1 to 3 puts the horse in none of
				// them, though numBreeds still counts it and maxId can still rise from it.
				if(h.grupo == 3) cavalosG3.Push(h);
				else if(h.grupo == 2) cavalosG2.Push(h);
				else if(h.grupo == 1) cavalosG1.Push(h);
				
				// Raises maxId on the instance returned by GetInstance, which is this object when
				// it was obtained that way. With maxId 90 and stored ids 95 and 91, it becomes 95.
				if(h.id > GetInstance().maxId) GetInstance().maxId = h.id;
			}
		}
		
		// Bonuses are keyed by horse id rather than by index. They run after the bred horses are
		// appended, so those horses get their bonuses too. A missing key leaves the field as it
		// was.
		int j = 0;
		for(j = 0; j < cavalosG3.length; j++){
			h = (HorseData) cavalosG3 [j];
			if ( PlayerPrefs.HasKey ("vitalidadeplus" + h.id)) h.vitalidadePlus = PlayerPrefs.GetInt("vitalidadeplus" + h.id);
			if ( PlayerPrefs.HasKey ("pushplus" + h.id)) h.pushPlus = PlayerPrefs.GetInt("pushplus" + h.id);
			if ( PlayerPrefs.HasKey ("resistenciaplus" + h.id)) h.resistenciaPlus = PlayerPrefs.GetInt("resistenciaplus" + h.id);
			if ( PlayerPrefs.HasKey ("percenttoplus" + h.id)) h.percentToPlus = PlayerPrefs.GetInt("percenttoplus" + h.id);
		}
		for(j = 0; j < cavalosG2.length; j++){
			h = (HorseData) cavalosG2 [j];
			if ( PlayerPrefs.HasKey ("vitalidadeplus" + h.id)) h.vitalidadePlus = PlayerPrefs.GetInt("vitalidadeplus" + h.id);
			if ( PlayerPrefs.HasKey ("pushplus" + h.id)) h.pushPlus = PlayerPrefs.GetInt("pushplus" + h.id);
			if ( PlayerPrefs.HasKey ("resistenciaplus" + h.id)) h.resistenciaPlus = PlayerPrefs.GetInt("resistenciaplus" + h.id);
			if ( PlayerPrefs.HasKey ("percenttoplus" + h.id)) h.percentToPlus = PlayerPrefs.GetInt("percenttoplus" + h.id);
		}
		for(j = 0; j < cavalosG1.length; j++){
			h = (HorseData) cavalosG1 [j];
			if ( PlayerPrefs.HasKey ("vitalidadeplus" + h.id)) h.vitalidadePlus = PlayerPrefs.GetInt("vitalidadeplus" + h.id);
			if ( PlayerPrefs.HasKey ("pushplus" + h.id)) h.pushPlus = PlayerPrefs.GetInt("pushplus" + h.id);
			if ( PlayerPrefs.HasKey ("resistenciaplus" + h.id)) h.resistenciaPlus = PlayerPrefs.GetInt("resistenciaplus" + h.id);
			if ( PlayerPrefs.HasKey ("percenttoplus" + h.id)) h.percentToPlus = PlayerPrefs.GetInt("percenttoplus" + h.id);
		}
	}
	
	/// <summary>
	/// Writes the same key names that LoadPlayerPrefs reads, so a name changed here has to change
	/// there as well.
	/// </summary>
	public virtual void SavePlayerPrefs(){
		
		PlayerPrefs.SetString("nome", userData.playerData.nome);
		PlayerPrefs.SetInt("uniforme", userData.playerData.uniforme);
		PlayerPrefs.SetInt("genero", userData.playerData.genero);
		PlayerPrefs.SetInt("corridas", userData.playerData.corridas);
		PlayerPrefs.SetInt("vitorias", userData.playerData.vitorias);
		PlayerPrefs.SetFloat("cash", userData.playerData.cash);
		PlayerPrefs.SetInt("idCavalo1", userData.playerData.idCavalo1);
		PlayerPrefs.SetInt("idCavalo2", userData.playerData.idCavalo2);
		PlayerPrefs.SetInt("idCavalo3", userData.playerData.idCavalo3);
		PlayerPrefs.SetInt("idCavalo4", userData.playerData.idCavalo4);
		PlayerPrefs.SetInt("idCavalo5", userData.playerData.idCavalo5);
		PlayerPrefs.SetInt("idCavalo6", userData.playerData.idCavalo6);
		PlayerPrefs.SetInt("idCavalo7", userData.playerData.idCavalo7);
		PlayerPrefs.SetInt("idCavalo8", userData.playerData.idCavalo8);
		PlayerPrefs.SetInt("idCavalo9", userData.playerData.idCavalo9);
		PlayerPrefs.SetInt("idCavalo10", userData.playerData.idCavalo10);
		PlayerPrefs.SetInt("usaaccelerometer", userData.playerData.usaAcceleromter);
		
		
		int i = 0;
		HorseData h = null;
		
		// Collects horses with paiId above 0 from all groups, G3 first, then G2, then G1. Each is
		// stamped with the group of the array it sits in, so reloading puts it back into the same
		// array.
		Array breeds = new Array();
		
		for(i = 0; i < cavalosG3.length; i++){
			h = (HorseData) cavalosG3 [i];
			if(h.paiId > 0) {
				h.grupo = 3;
				breeds.Push(h);
			}
			// Bonuses are written only when above 0. A value of 0 or less writes nothing, so the
			// key keeps whatever it held before, and LoadPlayerPrefs will read that value.
			if (h.vitalidadePlus > 0) PlayerPrefs.SetInt("vitalidadeplus" + h.id, h.vitalidadePlus);
			if (h.pushPlus > 0) PlayerPrefs.SetInt("pushplus" + h.id, h.pushPlus);
			if (h.resistenciaPlus > 0) PlayerPrefs.SetInt("resistenciaplus" + h.id, h.resistenciaPlus);
			if (h.percentToPlus > 0) PlayerPrefs.SetInt("percenttoplus" + h.id, h.percentToPlus);
		}
		
		for(i = 0; i < cavalosG2.length; i++){
			h = (HorseData) cavalosG2 [i];
			if(h.paiId > 0) {
				h.grupo = 2;
				breeds.Push(h);
			}
			if (h.vitalidadePlus > 0) PlayerPrefs.SetInt("vitalidadeplus" + h.id, h.vitalidadePlus);
			if (h.pushPlus > 0) PlayerPrefs.SetInt("pushplus" + h.id, h.pushPlus);
			if (h.resistenciaPlus > 0) PlayerPrefs.SetInt("resistenciaplus" + h.id, h.resistenciaPlus);
			if (h.percentToPlus > 0) PlayerPrefs.SetInt("percenttoplus" + h.id, h.percentToPlus);
		}
		
		for(i = 0; i < cavalosG1.length; i++){
			h = (HorseData) cavalosG1 [i];
			if(h.paiId > 0) {
				h.grupo = 1;
				breeds.Push(h);
			}
			if (h.vitalidadePlus > 0) PlayerPrefs.SetInt("vitalidadeplus" + h.id, h.vitalidadePlus);
			if (h.pushPlus > 0) PlayerPrefs.SetInt("pushplus" + h.id, h.pushPlus);
			if (h.resistenciaPlus > 0) PlayerPrefs.SetInt("resistenciaplus" + h.id, h.resistenciaPlus);
			if (h.percentToPlus > 0) PlayerPrefs.SetInt("percenttoplus" + h.id, h.percentToPlus);
		}
		
		// breedslen is written on every save, so with no bred horse none is reloaded.
		if(breeds.length > 0) {
			// i is the position in breeds, not the horse id, so a bred horse's keys can shift
			// index between saves when horses ahead of it in the arrays change.
			for(i = 0; i < breeds.length; i++) {
				h = (HorseData) breeds[i];
				PlayerPrefs.SetString("breednome" + i, h.nome);
				PlayerPrefs.SetInt("breedid" + i, h.id);
				PlayerPrefs.SetString("breedraca" + i, h.raca);
				PlayerPrefs.SetFloat("breedpush" + i, h.push);
				PlayerPrefs.SetFloat("breedresist" + i, h.resistencia);
				PlayerPrefs.SetFloat("breedvita" + i, h.vitalidade);
				PlayerPrefs.SetInt("breedvalor" + i, h.valor);
				PlayerPrefs.SetString("breedtexture" + i, h.textura);
				PlayerPrefs.SetInt("breedgenero" + i, h.genero);
				PlayerPrefs.SetInt("breedgrupo" + i, h.grupo);
				PlayerPrefs.SetInt("breedpaiid" + i, h.paiId);
				PlayerPrefs.SetInt("breedmaeid" + i, h.maeId);
				// Same key as the textura write above; this write comes second, so the stored
				// value is textureBase.
				PlayerPrefs.SetString("breedtexture" + i, h.textureBase);
				PlayerPrefs.SetInt("breedcorvar" + i, h.corVar);
				PlayerPrefs.SetInt("breedtmainid" + i, h.textureMainId);
				PlayerPrefs.SetInt("breedtcrinaid" + i, h.textureCrinaId);
				PlayerPrefs.SetInt("breedtdetid" + i, h.textureDetId);
			}
			
		}
		PlayerPrefs.SetInt("breedslen", breeds.length);
		
		// Commits the keys set above to storage now rather than leaving them to be written later.
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Searches G3, then G2, then G1 and returns the first horse with that id, so with a duplicate
	/// id the G3 horse wins. Finding a horse also sets its grupo to the array it came from; id 40
	/// gets 2. Returns null when no horse has the id.
	/// </summary>
	public virtual HorseData GetHorseById(int aId){
		
		int i = 0;
		HorseData h = null;
		
		for (i = 0; i < cavalosG3.length; i++) { 
			h = (HorseData) cavalosG3[i]; if(h.id == aId) { h.grupo = 3; return h; } }
		
		for (i = 0; i < cavalosG2.length; i++) {
			h = (HorseData) cavalosG2[i]; if(h.id == aId) { h.grupo = 2; return h; } }
		
		for (i = 0; i < cavalosG1.length; i++) {
			h = (HorseData) cavalosG1[i]; if(h.id == aId) { h.grupo = 1; return h; } }
		
		return null;
	}
	
	public virtual Array GetRandoHorses(int aGrupo, int aSize){
		
		// 0 maps to 3, and every value other than 1 or 2 falls through to G3 below; 5 therefore
		// also selects G3.
		if(aGrupo == 0) aGrupo = 3;
		
		Array cavalos = cavalosG3;
		
		if(aGrupo == 2) cavalos = cavalosG2;
		else if(aGrupo == 1) cavalos = cavalosG1;
		
		Array horsesArr = new Array();
		Array retHorses = new Array();
		
		HorseData aHorseData = null;
	
		int z = 0;
		for(z = 0; z < cavalos.length; z++) {
			
			aHorseData = (HorseData)cavalos[z];
			
			// Horses for which playerData.IdIsHorsePlayer returns true are left out of the pool.
			// horsesArr is a separate list, so removals below leave the group array intact.
			if(!userData.playerData.IdIsHorsePlayer (aHorseData.id)) 
				horsesArr.push(aHorseData);
		}
		
		// Draws without replacement: Random.Range with int bounds excludes the upper bound, so
		// rando is always a valid index, and removing the pick keeps the results distinct. With a
		// pool of 4 and aSize 6, only 4 horses come back; aSize 0 or less returns an empty array.
		for(z = 0; z < aSize; z++) if(horsesArr.length > 0) {
			int rando = UnityEngine.Random.Range(0, horsesArr.length);
			retHorses.Push(horsesArr[rando]);
			horsesArr.RemoveAt(rando);
		}
		
		return retHorses;
	}
	
	/// <summary>
	/// Builds the fixed catalogue in id order: ids 1 to 30 go to G3, 31 to 60 to G2 and 61 to 90 to
	/// G1. valor is a base price plus a group surcharge of valorUP, valorUP2 or valorUP3. Nothing
	/// here sets paiId, maeId, grupo or scores.
	/// </summary>
	public virtual void CreateHorses (){

		int valorUP = 100;
		int valorUP2 = 300;
		int valorUP3 = 600;
		
		// Each horse gets a new HorseData before h1 is reused, so the arrays never share an
		// object. Cold Morning's valor is 400 + 100 = 500.
		HorseData h1 = new HorseData();
			h1.nome = "Cold Morning";
			h1.id = 1;
			h1.raca = ERaca.ANGLO;
			h1.push = -16;
			h1.resistencia = -20;
			h1.vitalidade = -26;
			h1.valor = 400 + valorUP;
			h1.textura = "33";
			h1.genero = 1;
			h1.textureMainId = 1;
			h1.textureCrinaId = 4;
			h1.textureDetId = 6;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Lexter";
			h1.id = 2;
			h1.raca = ERaca.ANGLO;
			h1.push = -18;
			h1.resistencia = -15;
			h1.vitalidade = -35;
			h1.valor = 390 + valorUP;
			h1.textura = "34";
			h1.genero = 1;
			h1.textureMainId = 8;
			h1.textureCrinaId = 4;
			h1.textureDetId = 6;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "White Star";
			h1.id = 3;
			h1.raca = ERaca.ANGLO;
			h1.push = -13;
			h1.resistencia = -12;
			h1.vitalidade = -30;
			h1.valor = 580 + valorUP;
			h1.textura = "35";
			h1.genero = 0;
			h1.textureMainId = 6;
			h1.textureCrinaId = 1;
			h1.textureDetId = 5;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Big Johny";
			h1.id = 4;
			h1.raca = ERaca.QUARTER;
			h1.push = -13;
			h1.resistencia = -18;
			h1.vitalidade = -33;
			h1.valor = 480 + valorUP;
			h1.textura = "38";
			h1.genero = 1;
			h1.textureMainId = 3;
			h1.textureCrinaId = 1;
			h1.textureDetId = 2;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Sir Stride";
			h1.id = 5;
			h1.raca = ERaca.QUARTER;
			h1.push = -14;
			h1.resistencia = -15;
			h1.vitalidade = -37;
			h1.valor = 455 + valorUP;
			h1.textura = "40";
			h1.genero = 1;
			h1.textureMainId = 4;
			h1.textureCrinaId = 4;
			h1.textureDetId = 3;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Aqua";
			h1.id = 6;
			h1.raca = ERaca.QUARTER;
			h1.push = -12;
			h1.resistencia = -14;
			h1.vitalidade = -38;
			h1.valor = 510 + valorUP;
			h1.textura = "41";
			h1.genero = 0;
			h1.textureMainId = 2;
			h1.textureCrinaId = 1;
			h1.textureDetId = 6;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Jungle Sun";
			h1.id = 7;
			h1.raca = ERaca.ANGLO;
			h1.push = -12;
			h1.resistencia = -13;
			h1.vitalidade = -32;
			h1.valor = 650 + valorUP;
			h1.textura = "42";
			h1.genero = 1;
			h1.textureMainId = 5;
			h1.textureCrinaId = 4;
			h1.textureDetId = 3;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Fastlegs";
			h1.id = 8;
			h1.raca = ERaca.ANGLO;
			h1.push = -16;
			h1.resistencia = -17;
			h1.vitalidade = -33;
			h1.valor = 460 + valorUP;
			h1.textura = "43";
			h1.genero = 1;
			h1.textureMainId = 8;
			h1.textureCrinaId = 1;
			h1.textureDetId = 1;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Roulette";
			h1.id = 9;
			h1.raca = ERaca.QUARTER;
			h1.push = -11;
			h1.resistencia = -18;
			h1.vitalidade = -34;
			h1.valor = 630 + valorUP;
			h1.textura = "25";
			h1.genero = 0;
			h1.textureMainId = 5;
			h1.textureCrinaId = 1;
			h1.textureDetId = 4;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Mademoiselle";
			h1.id = 10;
			h1.raca = ERaca.QUARTER;
			h1.push = -18;
			h1.resistencia = -16;
			h1.vitalidade = -34;
			h1.valor = 490 + valorUP;
			h1.textura = "21";
			h1.genero = 0;
			h1.textureMainId = 1;
			h1.textureCrinaId = 2;
			h1.textureDetId = 3;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Mon Cher";
			h1.id = 11;
			h1.raca = ERaca.ANGLO;
			h1.push = -15;
			h1.resistencia = -17;
			h1.vitalidade = -29;
			h1.valor = 410 + valorUP;
			h1.textura = "14";
			h1.genero = 0;
			h1.textureMainId = 3;
			h1.textureCrinaId = 2;
			h1.textureDetId = 3;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Paris";
			h1.id = 12;
			h1.raca = ERaca.QUARTER;
			h1.push = -11;
			h1.resistencia = -18;
			h1.vitalidade = -29;
			h1.valor = 610 + valorUP;
			h1.textura = "01";
			h1.genero = 1;
			h1.textureMainId = 3;
			h1.textureCrinaId = 4;
			h1.textureDetId = 4;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Soleil du Matin";
			h1.id = 13;
			h1.raca = ERaca.QUARTER;
			h1.push = -12;
			h1.resistencia = -12;
			h1.vitalidade = -25;
			h1.valor = 730 + valorUP;
			h1.textura = "02";
			h1.genero = 1;
			h1.textureMainId = 7;
			h1.textureCrinaId = 4;
			h1.textureDetId = 3;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Fireworks";
			h1.id = 14;
			h1.raca = ERaca.QUARTER;
			h1.push = -14;
			h1.resistencia = -19;
			h1.vitalidade = -32;
			h1.valor = 650 + valorUP;
			h1.textura = "03";
			h1.genero = 1;
			h1.textureMainId = 3;
			h1.textureCrinaId = 3;
			h1.textureDetId = 2;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Slow foot";
			h1.id = 15;
			h1.raca = ERaca.ANGLO;
			h1.push = -20;
			h1.resistencia = -15;
			h1.vitalidade = -39;
			h1.valor = 640 + valorUP;
			h1.textura = "04";
			h1.genero = 1;
			h1.textureMainId = 6;
			h1.textureCrinaId = 3;
			h1.textureDetId = 6;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Fat fish";
			h1.id = 16;
			h1.raca = ERaca.QUARTER;
			h1.push = -15;
			h1.resistencia = -15;
			h1.vitalidade = -21;
			h1.valor = 600 + valorUP;
			h1.textura = "05";
			h1.genero = 1;
			h1.textureMainId = 4;
			h1.textureCrinaId = 3;
			h1.textureDetId = 6;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Atomic";
			h1.id = 17;
			h1.raca = ERaca.ANGLO;
			h1.push = -11;
			h1.resistencia = -13;
			h1.vitalidade = -37;
			h1.valor = 680 + valorUP;
			h1.textura = "06";
			h1.genero = 0;
			h1.textureMainId = 1;
			h1.textureCrinaId = 3;
			h1.textureDetId = 6;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Dorado";
			h1.id = 18;
			h1.raca = ERaca.ANGLO;
			h1.push = -13;
			h1.resistencia = -16;
			h1.vitalidade = -36;
			h1.valor = 530 + valorUP;
			h1.textura = "07";
			h1.genero = 1;
			h1.textureMainId = 5;
			h1.textureCrinaId = 4;
			h1.textureDetId = 4;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Deep Wing";
			h1.id = 19;
			h1.raca = ERaca.ANGLO;
			h1.push = -13;
			h1.resistencia = -14;
			h1.vitalidade = -26;
			h1.valor = 580 + valorUP;
			h1.textura = "08";
			h1.genero = 1;
			h1.textureMainId = 7;
			h1.textureCrinaId = 2;
			h1.textureDetId = 1;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Ted Shoes";
			h1.id = 20;
			h1.raca = ERaca.ANGLO;
			h1.push = -13;
			h1.resistencia = -15;
			h1.vitalidade = -31;
			h1.valor = 540 + valorUP;
			h1.textura = "09";
			h1.genero = 1;
			h1.textureMainId = 2;
			h1.textureCrinaId = 4;
			h1.textureDetId = 5;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Insane";
			h1.id = 21;
			h1.raca = ERaca.ANGLO;
			h1.push = -14;
			h1.resistencia = -13;
			h1.vitalidade = -33;
			h1.valor = 540 + valorUP;
			h1.textura = "14";
			h1.genero = 1;
			h1.textureMainId = 3;
			h1.textureCrinaId = 2;
			h1.textureDetId = 3;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "MoonLight";
			h1.id = 22;
			h1.raca = ERaca.QUARTER;
			h1.push = -9;
			h1.resistencia = -14;
			h1.vitalidade = -27;
			h1.valor = 710 + valorUP;
			h1.textura = "15";
			h1.genero = 0;
			h1.textureMainId = 8;
			h1.textureCrinaId = 1;
			h1.textureDetId = 6;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Oliver";
			h1.id = 23;
			h1.raca = ERaca.ANGLO;
			h1.push = -14;
			h1.resistencia = -15;
			h1.vitalidade = -34;
			h1.valor = 590 + valorUP;
			h1.textura = "16";
			h1.genero = 1;
			h1.textureMainId = 5;
			h1.textureCrinaId = 4;
			h1.textureDetId = 4;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Solitaire";
			h1.id = 24;
			h1.raca = ERaca.ANGLO;
			h1.push = -12;
			h1.resistencia = -14;
			h1.vitalidade = -28;
			h1.valor = 650 + valorUP;
			h1.textura = "17";
			h1.genero = 0;
			h1.textureMainId = 1;
			h1.textureCrinaId = 2;
			h1.textureDetId = 2;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Piccola";
			h1.id = 25;
			h1.raca = ERaca.ANGLO;
			h1.push = -12;
			h1.resistencia = -12;
			h1.vitalidade = -26;
			h1.valor = 750 + valorUP;
			h1.textura = "18";
			h1.genero = 1;
			h1.textureMainId = 6;
			h1.textureCrinaId = 2;
			h1.textureDetId = 2;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Eroberer";
			h1.id = 26;
			h1.raca = ERaca.ANGLO;
			h1.push = -14;
			h1.resistencia = -12;
			h1.vitalidade = -29;
			h1.valor = 680 + valorUP;
			h1.textura = "19";
			h1.genero = 1;
			h1.textureMainId = 7;
			h1.textureCrinaId = 2;
			h1.textureDetId = 3;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Sky";
			h1.id = 27;
			h1.raca = ERaca.ANGLO;
			h1.push = -12;
			h1.resistencia = -12;
			h1.vitalidade = -25;
			h1.valor = 880 + valorUP;
			h1.textura = "20";
			h1.genero = 1;
			h1.textureMainId = 4;
			h1.textureCrinaId = 3;
			h1.textureDetId = 3;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Grand Champ";
			h1.id = 28;
			h1.raca = ERaca.ANGLO;
			h1.push = -13;
			h1.resistencia = -13;
			h1.vitalidade = -26;
			h1.valor = 790 + valorUP;
			h1.textura = "21";
			h1.genero = 1;
			h1.textureMainId = 5;
			h1.textureCrinaId = 2;
			h1.textureDetId = 5;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Wild Charm";
			h1.id = 29;
			h1.raca = ERaca.ANGLO;
			h1.push = -12;
			h1.resistencia = -13;
			h1.vitalidade = -26;
			h1.valor = 850 + valorUP;
			h1.textura = "G3_07";
			h1.genero = 0;
			h1.textureMainId = 2;
			h1.textureCrinaId = 3;
			h1.textureDetId = 1;
		cavalosG3.push (h1);
		
		h1 = new HorseData();
			h1.nome = "John Moe";
			h1.id = 30;
			h1.raca = ERaca.QUARTER;
			h1.push = -12;
			h1.resistencia = -14;
			h1.vitalidade = -25;
			h1.valor = 870 + valorUP;
			h1.textura = "G3_32";
			h1.genero = 1;
			h1.textureMainId = 1;
			h1.textureCrinaId = 4;
			h1.textureDetId = 1;
		cavalosG3.push (h1);
		
		
		// G2 starts here with the valorUP2 surcharge, so Mr. Persuit's valor is 1000 + 300 = 1300.
		h1 = new HorseData();
			h1.nome = "Mr. Persuit";
			h1.id = 31;
			h1.raca = ERaca.QUARTER;
			h1.push = -9;
			h1.resistencia = -6;
			h1.vitalidade = -29;
			h1.valor = 1000 + valorUP2;
			h1.textura = "14";
			h1.genero = 1;
			h1.textureMainId = 3;
			h1.textureCrinaId = 2;
			h1.textureDetId = 3;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Veloce";
			h1.id = 32;
			h1.raca = ERaca.ANGLO;
			h1.push = -4;
			h1.resistencia = -4;
			h1.vitalidade = -25;
			h1.valor = 1300 + valorUP2;
			h1.textura = "15";
			h1.genero = 0;
			h1.textureMainId = 8;
			h1.textureCrinaId = 2;
			h1.textureDetId = 6;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Schnell";
			h1.id = 33;
			h1.raca = ERaca.ANGLO;
			h1.push = -6;
			h1.resistencia = -5;
			h1.vitalidade = -37;
			h1.valor = 1200 + valorUP2;
			h1.textura = "16";
			h1.genero = 0;
			h1.textureMainId = 5;
			h1.textureCrinaId = 4;
			h1.textureDetId = 4;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Morgensonne";
			h1.id = 34;
			h1.raca = ERaca.ANGLO;
			h1.push = -10;
			h1.resistencia = -6;
			h1.vitalidade = -38;
			h1.valor = 1200 + valorUP2;
			h1.textura = "17";
			h1.genero = 0;
			h1.textureMainId = 2;
			h1.textureCrinaId = 1;
			h1.textureDetId = 2;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Temporelle";
			h1.id = 35;
			h1.raca = ERaca.QUARTER;
			h1.push = -7;
			h1.resistencia = -8;
			h1.vitalidade = -30;
			h1.valor = 1300 + valorUP2;
			h1.textura = "18";
			h1.genero = 0;
			h1.textureMainId = 3;
			h1.textureCrinaId = 2;
			h1.textureDetId = 2;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Magnum";
			h1.id = 36;
			h1.raca = ERaca.ANGLO;
			h1.push = -8;
			h1.resistencia = -5;
			h1.vitalidade = -30;
			h1.valor = 1100 + valorUP2;
			h1.textura = "19";
			h1.genero = 1;
			h1.textureMainId = 7;
			h1.textureCrinaId = 2;
			h1.textureDetId = 5;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Elegance";
			h1.id = 37;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = -9;
			h1.resistencia = -8;
			h1.vitalidade = -36;
			h1.valor = 1000 + valorUP2;
			h1.textura = "20";
			h1.genero = 0;
			h1.textureMainId = 6;
			h1.textureCrinaId = 3;
			h1.textureDetId = 5;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Big Boss";
			h1.id = 38;
			h1.raca = ERaca.QUARTER;
			h1.push = -10;
			h1.resistencia = -7;
			h1.vitalidade = -29;
			h1.valor = 1250 + valorUP2;
			h1.textura = "21";
			h1.genero = 1;
			h1.textureMainId = 2;
			h1.textureCrinaId = 2;
			h1.textureDetId = 3;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Mr. Tief";
			h1.id = 39;
			h1.raca = ERaca.QUARTER;
			h1.push = -8;
			h1.resistencia = -10;
			h1.vitalidade = -31;
			h1.valor = 900 + valorUP2;
			h1.textura = "22";
			h1.genero = 1;
			h1.textureMainId = 4;
			h1.textureCrinaId = 1;
			h1.textureDetId = 3;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Courage";
			h1.id = 40;
			h1.raca = ERaca.QUARTER;
			h1.push = -7;
			h1.resistencia = -3;
			h1.vitalidade = -30;
			h1.valor = 1100 + valorUP2;
			h1.textura = "25";
			h1.genero = 1;
			h1.textureMainId = 5;
			h1.textureCrinaId = 4;
			h1.textureDetId = 4;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Fast Hornet";
			h1.id = 41;
			h1.raca = ERaca.ANGLO;
			h1.push = -3;
			h1.resistencia = -12;
			h1.vitalidade = -22;
			h1.valor = 1400 + valorUP2;
			h1.textura = "26";
			h1.genero = 1;
			h1.textureMainId = 1;
			h1.textureCrinaId = 1;
			h1.textureDetId = 4;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Long Finger";
			h1.id = 42;
			h1.raca = ERaca.ANGLO;
			h1.push = -6;
			h1.resistencia = -12;
			h1.vitalidade = -26;
			h1.valor = 1000 + valorUP2;
			h1.textura = "27";
			h1.genero = 1;
			h1.textureMainId = 3;
			h1.textureCrinaId = 4;
			h1.textureDetId = 5;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Ariano";
			h1.id = 43;
			h1.raca = ERaca.QUARTER;
			h1.push = -2;
			h1.resistencia = -12;
			h1.vitalidade = -28;
			h1.valor = 1300 + valorUP2;
			h1.textura = "28";
			h1.genero = 1;
			h1.textureMainId = 8;
			h1.textureCrinaId = 4;
			h1.textureDetId = 1;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "North Star";
			h1.id = 44;
			h1.raca = ERaca.ANGLO;
			h1.push = -9;
			h1.resistencia = -2;
			h1.vitalidade = -33;
			h1.valor = 1300 + valorUP2;
			h1.textura = "29";
			h1.genero = 0;
			h1.textureMainId = 2;
			h1.textureCrinaId = 1;
			h1.textureDetId = 6;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Katzen";
			h1.id = 45;
			h1.raca = ERaca.ANGLO;
			h1.push = -8;
			h1.resistencia = -5;
			h1.vitalidade = -23;
			h1.valor = 950 + valorUP2;
			h1.textura = "30";
			h1.genero = 1;
			h1.textureMainId = 3;
			h1.textureCrinaId = 2;
			h1.textureDetId = 5;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Granito";
			h1.id = 46;
			h1.raca = ERaca.QUARTER;
			h1.push = -10;
			h1.resistencia = -7;
			h1.vitalidade = -29;
			h1.valor = 900 + valorUP2;
			h1.textura = "31";
			h1.genero = 1;
			h1.textureMainId = 1;
			h1.textureCrinaId = 2;
			h1.textureDetId = 1;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Thunder Chief";
			h1.id = 47;
			h1.raca = ERaca.QUARTER;
			h1.push = -8;
			h1.resistencia = -4;
			h1.vitalidade = -37;
			h1.valor = 1300 + valorUP2;
			h1.textura = "33";
			h1.genero = 1;
			h1.textureMainId = 5;
			h1.textureCrinaId = 4;
			h1.textureDetId = 5;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Deep Sea";
			h1.id = 48;
			h1.raca = ERaca.QUARTER;
			h1.push = -4;
			h1.resistencia = -3;
			h1.vitalidade = -30;
			h1.valor = 1500 + valorUP2;
			h1.textura = "34";
			h1.genero = 0;
			h1.textureMainId = 8;
			h1.textureCrinaId = 4;
			h1.textureDetId = 6;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Kaizer";
			h1.id = 49;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = -3;
			h1.resistencia = -3;
			h1.vitalidade = -25;
			h1.valor = 1800 + valorUP2;
			h1.textura = "35";
			h1.genero = 1;
			h1.textureMainId = 5;
			h1.textureCrinaId = 4;
			h1.textureDetId = 3;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Wild Fog";
			h1.id = 50;
			h1.raca = ERaca.ANGLO;
			h1.push = -3;
			h1.resistencia = -2;
			h1.vitalidade = -22;
			h1.valor = 2300 + valorUP2;
			h1.textura = "38";
			h1.genero = 1;
			h1.textureMainId = 4;
			h1.textureCrinaId = 2;
			h1.textureDetId = 2;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Storm";
			h1.id = 51;
			h1.raca = ERaca.QUARTER;
			h1.push = -3;
			h1.resistencia = -3;
			h1.vitalidade = -21;
			h1.valor = 2400 + valorUP2;
			h1.textura = "40";
			h1.genero = 0;
			h1.textureMainId = 1;
			h1.textureCrinaId = 2;
			h1.textureDetId = 2;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Del Fuego";
			h1.id = 52;
			h1.raca = ERaca.QUARTER;
			h1.push = -6;
			h1.resistencia = -7;
			h1.vitalidade = -26;
			h1.valor = 1700 + valorUP2;
			h1.textura = "41";
			h1.genero = 1;
			h1.textureMainId = 3;
			h1.textureCrinaId = 2;
			h1.textureDetId = 6;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Einsame Wanderer";
			h1.id = 53;
			h1.raca = ERaca.QUARTER;
			h1.push = -6;
			h1.resistencia = -5;
			h1.vitalidade = -23;
			h1.valor = 2000 + valorUP2;
			h1.textura = "42";
			h1.genero = 1;
			h1.textureMainId = 6;
			h1.textureCrinaId = 1;
			h1.textureDetId = 6;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "MoonShadow";
			h1.id = 54;
			h1.raca = ERaca.ANGLO;
			h1.push = -2;
			h1.resistencia = -4;
			h1.vitalidade = -27;
			h1.valor = 2900 + valorUP2;
			h1.textura = "43";
			h1.genero = 1;
			h1.textureMainId = 8;
			h1.textureCrinaId = 1;
			h1.textureDetId = 1;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Desert";
			h1.id = 55;
			h1.raca = ERaca.QUARTER;
			h1.push = -3;
			h1.resistencia = -2;
			h1.vitalidade = -22;
			h1.valor = 2700 + valorUP2;
			h1.textura = "01";
			h1.genero = 1;
			h1.textureMainId = 3;
			h1.textureCrinaId = 4;
			h1.textureDetId = 4;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Laguna";
			h1.id = 56;
			h1.raca = ERaca.QUARTER;
			h1.push = -4;
			h1.resistencia = -2;
			h1.vitalidade = -25;
			h1.valor = 2900 + valorUP2;
			h1.textura = "02";
			h1.genero = 0;
			h1.textureMainId = 7;
			h1.textureCrinaId = 4;
			h1.textureDetId = 3;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Manzano";
			h1.id = 57;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = -5;
			h1.resistencia = -3;
			h1.vitalidade = -20;
			h1.valor = 3000 + valorUP2;
			h1.textura = "03";
			h1.genero = 1;
			h1.textureMainId = 3;
			h1.textureCrinaId = 3;
			h1.textureDetId = 2;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Princess";
			h1.id = 58;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = -4;
			h1.resistencia = -2;
			h1.vitalidade = -21;
			h1.valor = 3300 + valorUP2;
			h1.textura = "G2_12";
			h1.genero = 0;
			h1.textureMainId = 5;
			h1.textureCrinaId = 2;
			h1.textureDetId = 4;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Mamooth";
			h1.id = 59;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = -2;
			h1.resistencia = -3;
			h1.vitalidade = -21;
			h1.valor = 3500 + valorUP2;
			h1.textura = "G2_24";
			h1.genero = 1;
			h1.textureMainId = 5;
			h1.textureCrinaId = 3;
			h1.textureDetId = 2;
		cavalosG2.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Ceasar";
			h1.id = 60;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = -2;
			h1.resistencia = -2;
			h1.vitalidade = -21;
			h1.valor = 3600 + valorUP2;
			h1.textura = "G2_36";
			h1.genero = 1;
			h1.textureMainId = 4;
			h1.textureCrinaId = 4;
			h1.textureDetId = 1;
		cavalosG2.push (h1);
		
		// G1 starts here with the valorUP3 surcharge, so Berkie's valor is 4300 + 600 = 4900.
		h1 = new HorseData();
			h1.nome = "Berkie";
			h1.id = 61;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = -1;
			h1.resistencia = -2;
			h1.vitalidade = -29;
			h1.valor = 4300 + valorUP3;
			h1.textura = "30";
			h1.genero = 1;
			h1.textureMainId = 3;
			h1.textureCrinaId = 2;
			h1.textureDetId = 5;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Centurion";
			h1.id = 62;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = -2;
			h1.resistencia = -2;
			h1.vitalidade = -35;
			h1.valor = 4200 + valorUP3;
			h1.textura = "29";
			h1.genero = 1;
			h1.textureMainId = 2;
			h1.textureCrinaId = 1;
			h1.textureDetId = 5;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Hurricane";
			h1.id = 63;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = -1;
			h1.resistencia = -2;
			h1.vitalidade = -29;
			h1.valor = 4500 + valorUP3;
			h1.textura = "28";
			h1.genero = 0;
			h1.textureMainId = 8;
			h1.textureCrinaId = 4;
			h1.textureDetId = 1;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Skull";
			h1.id = 64;
			h1.raca = ERaca.QUARTER;
			h1.push = -1;
			h1.resistencia = -2;
			h1.vitalidade = -25;
			h1.valor = 4600 + valorUP3;
			h1.textura = "27";
			h1.genero = 1;
			h1.textureMainId = 4;
			h1.textureCrinaId = 2;
			h1.textureDetId = 5;
		cavalosG1.push (h1);
		
		// From this horse on, push reaches 0 and later positive values; every push in G3 and G2 is
		// negative.
		h1 = new HorseData();
			h1.nome = "Rocketier";
			h1.id = 65;
			h1.raca = ERaca.QUARTER;
			h1.push = 0;
			h1.resistencia = -2;
			h1.vitalidade = -30;
			h1.valor = 4600 + valorUP3;
			h1.textura = "26";
			h1.genero = 0;
			h1.textureMainId = 7;
			h1.textureCrinaId = 2;
			h1.textureDetId = 6;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "King";
			h1.id = 66;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 1;
			h1.resistencia = 2;
			h1.vitalidade = -29;
			h1.valor = 4800 + valorUP3;
			h1.textura = "25";
			h1.genero = 1;
			h1.textureMainId = 5;
			h1.textureCrinaId = 4;
			h1.textureDetId = 5;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Seven";
			h1.id = 67;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 2;
			h1.resistencia = 0;
			h1.vitalidade = -28;
			h1.valor = 4900 + valorUP3;
			h1.textura = "22";
			h1.genero = 1;
			h1.textureMainId = 3;
			h1.textureCrinaId = 1;
			h1.textureDetId = 3;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Komet";
			h1.id = 68;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 0;
			h1.resistencia = 4;
			h1.vitalidade = -30;
			h1.valor = 4800 + valorUP3;
			h1.textura = "21";
			h1.genero = 0;
			h1.textureMainId = 1;
			h1.textureCrinaId = 2;
			h1.textureDetId = 3;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Kzar";
			h1.id = 69;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 0;
			h1.resistencia = -1;
			h1.vitalidade = -24;
			h1.valor = 4600 + valorUP3;
			h1.textura = "20";
			h1.genero = 1;
			h1.textureMainId = 3;
			h1.textureCrinaId = 3;
			h1.textureDetId = 3;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Hamlet";
			h1.id = 70;
			h1.raca = ERaca.QUARTER;
			h1.push = 0;
			h1.resistencia = 2;
			h1.vitalidade = -30;
			h1.valor = 4900 + valorUP3;
			h1.textura = "19";
			h1.genero = 0;
			h1.textureMainId = 7;
			h1.textureCrinaId = 2;
			h1.textureDetId = 3;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Bulgaro";
			h1.id = 71;
			h1.raca = ERaca.ANGLO;
			h1.push = -1;
			h1.resistencia = 3;
			h1.vitalidade = -27;
			h1.valor = 5000 + valorUP3;
			h1.textura = "18";
			h1.genero = 1;
			h1.textureMainId = 4;
			h1.textureCrinaId = 1;
			h1.textureDetId = 2;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Arab S";
			h1.id = 72;
			h1.raca = ERaca.ANGLO;
			h1.push = 2;
			h1.resistencia = 0;
			h1.vitalidade = -25;
			h1.valor = 5200 + valorUP3;
			h1.textura = "17";
			h1.genero = 1;
			h1.textureMainId = 2;
			h1.textureCrinaId = 2;
			h1.textureDetId = 2;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Legend";
			h1.id = 73;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 1;
			h1.resistencia = 1;
			h1.vitalidade = -26;
			h1.valor = 5200 + valorUP3;
			h1.textura = "16";
			h1.genero = 1;
			h1.textureMainId = 5;
			h1.textureCrinaId = 4;
			h1.textureDetId = 4;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Epic";
			h1.id = 74;
			h1.raca = ERaca.QUARTER;
			h1.push = 2;
			h1.resistencia = 0;
			h1.vitalidade = -24;
			h1.valor = 5000 + valorUP3;
			h1.textura = "15";
			h1.genero = 0;
			h1.textureMainId = 8;
			h1.textureCrinaId = 1;
			h1.textureDetId = 5;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Brown";
			h1.id = 75;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 1;
			h1.resistencia = -1;
			h1.vitalidade = -20;
			h1.valor = 5500 + valorUP3;
			h1.textura = "14";
			h1.genero = 1;
			h1.textureMainId = 2;
			h1.textureCrinaId = 1;
			h1.textureDetId = 3;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Glossy Red";
			h1.id = 76;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 2;
			h1.resistencia = 0;
			h1.vitalidade = -21;
			h1.valor = 5400 + valorUP3;
			h1.textura = "09";
			h1.genero = 0;
			h1.textureMainId = 2;
			h1.textureCrinaId = 4;
			h1.textureDetId = 3;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "House Boss";
			h1.id = 77;
			h1.raca = ERaca.QUARTER;
			h1.push = 2;
			h1.resistencia = -2;
			h1.vitalidade = -30;
			h1.valor = 5000 + valorUP3;
			h1.textura = "08";
			h1.genero = 1;
			h1.textureMainId = 7;
			h1.textureCrinaId = 1;
			h1.textureDetId = 1;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Accurate";
			h1.id = 78;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 0;
			h1.resistencia = 3;
			h1.vitalidade = -24;
			h1.valor = 5800 + valorUP3;
			h1.textura = "07";
			h1.genero = 0;
			h1.textureMainId = 6;
			h1.textureCrinaId = 3;
			h1.textureDetId = 3;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Sand grain";
			h1.id = 79;
			h1.raca = ERaca.QUARTER;
			h1.push = 1;
			h1.resistencia = 0;
			h1.vitalidade = -21;
			h1.valor = 5600 + valorUP3;
			h1.textura = "06";
			h1.genero = 1;
			h1.textureMainId = 4;
			h1.textureCrinaId = 3;
			h1.textureDetId = 6;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Shadow poetry";
			h1.id = 80;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 2;
			h1.resistencia = 2;
			h1.vitalidade = -27;
			h1.valor = 6000 + valorUP3;
			h1.textura = "05";
			h1.genero = 1;
			h1.textureMainId = 3;
			h1.textureCrinaId = 3;
			h1.textureDetId = 6;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Blue Diamond";
			h1.id = 81;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 0;
			h1.resistencia = 4;
			h1.vitalidade = -26;
			h1.valor = 6100 + valorUP3;
			h1.textura = "04";
			h1.genero = 0;
			h1.textureMainId = 4;
			h1.textureCrinaId = 1;
			h1.textureDetId = 6;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Casino";
			h1.id = 82;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 3;
			h1.resistencia = 1;
			h1.vitalidade = -24;
			h1.valor = 6300 + valorUP3;
			h1.textura = "03";
			h1.genero = 1;
			h1.textureMainId = 3;
			h1.textureCrinaId = 3;
			h1.textureDetId = 2;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Stay Hungry";
			h1.id = 83;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 3;
			h1.resistencia = -1;
			h1.vitalidade = -20;
			h1.valor = 6500 + valorUP3;
			h1.textura = "02";
			h1.genero = 0;
			h1.textureMainId = 7;
			h1.textureCrinaId = 4;
			h1.textureDetId = 3;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Winds";
			h1.id = 84;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 4;
			h1.resistencia = 2;
			h1.vitalidade = -25;
			h1.valor = 7000 + valorUP3;
			h1.textura = "01";
			h1.genero = 1;
			h1.textureMainId = 4;
			h1.textureCrinaId = 4;
			h1.textureDetId = 4;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "War";
			h1.id = 85;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 3;
			h1.resistencia = 3;
			h1.vitalidade = -27;
			h1.valor = 7800 + valorUP3;
			h1.textura = "33";
			h1.genero = 1;
			h1.textureMainId = 1;
			h1.textureCrinaId = 4;
			h1.textureDetId = 5;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Secretared";
			h1.id = 86;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 4;
			h1.resistencia = 3;
			h1.vitalidade = -22;
			h1.valor = 8200 + valorUP3;
			h1.textura = "G1_11";
			h1.genero = 1;
			h1.textureMainId = 8;
			h1.textureCrinaId = 4;
			h1.textureDetId = 5;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Biscuit";
			h1.id = 87;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 3;
			h1.resistencia = 2;
			h1.vitalidade = -20;
			h1.valor = 8900 + valorUP3;
			h1.textura = "G1_13";
			h1.genero = 0;
			h1.textureMainId = 2;
			h1.textureCrinaId = 4;
			h1.textureDetId = 3;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Barabarian";
			h1.id = 88;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 5;
			h1.resistencia = 4;
			h1.vitalidade = -22;
			h1.valor = 9200 + valorUP3;
			h1.textura = "G1_23";
			h1.genero = 1;
			h1.textureMainId = 2;
			h1.textureCrinaId = 3;
			h1.textureDetId = 1;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Ruffo";
			h1.id = 89;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 6;
			h1.resistencia = 5;
			h1.vitalidade = -23;
			h1.valor = 9500 + valorUP3;
			h1.textura = "G1_37";
			h1.genero = 1;
			h1.textureMainId = 4;
			h1.textureCrinaId = 2;
			h1.textureDetId = 3;
		cavalosG1.push (h1);
		
		h1 = new HorseData();
			h1.nome = "Admiral";
			h1.id = 90;
			h1.raca = ERaca.THOROUGHBRED;
			h1.push = 6;
			h1.resistencia = 6;
			h1.vitalidade = -21;
			h1.valor = 9900 + valorUP3;
			h1.textura = "G1_39";
			h1.genero = 1;
			h1.textureMainId = 5;
			h1.textureCrinaId = 2;
			h1.textureDetId = 1;
		cavalosG1.push (h1);
		
		// h1 still refers to the last horse added, id 90, so maxId becomes 90. A horse appended
		// after this line would not be counted in maxId.
		maxId = h1.id;
	}
}
