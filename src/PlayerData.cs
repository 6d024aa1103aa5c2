/*
 * Player profile with cash, race and win counts, and ten fixed horse-id slots where 0 marks an
 * empty slot. BuyHorse fills the first empty slot and charges the price only if a slot was free.
 * SellHorse clears the first slot that matches and credits the horse's sale value. GetHorses and
 * GetNumHorses read the slots in order from 1 to 10, and GetHorses resolves each id through
 * GameData.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class PlayerData {
	public	string nome;
	public	int uniforme =  0;
	public	int genero =  0;
	/// <summary>
	/// Money is a float; BuyHorse and SellHorse adjust it, and EventoData adds prizes and subtracts
	/// entry costs.
	/// </summary>
	public	float cash =  0;
	public	int corridas =  0;
	public	int vitorias =  0;
	public	int idCavalo1 =  0;
	public	int idCavalo2 =  0;
	public	int idCavalo3 =  0;
	public	int idCavalo4 =  0;
	public	int idCavalo5 =  0;
	public	int idCavalo6 =  0;
	public	int idCavalo7 =  0;
	public	int idCavalo8 =  0;
	public	int idCavalo9 =  0;
	public	int idCavalo10 =  0;
	public	int usaAcceleromter = 0;
	
	/// <summary>
	/// An aId of 0 returns true whenever any slot is empty.
	/// </summary>
	public virtual bool IdIsHorsePlayer(int aId) {
		return ( aId == idCavalo1 || 
			aId == idCavalo2 || 
			aId == idCavalo3 || 
			aId == idCavalo4 || 
			aId == idCavalo5 || 
			aId == idCavalo6 || 
			aId == idCavalo7 || 
			aId == idCavalo8 || 
			aId == idCavalo9 || 
			aId == idCavalo10);
	}
	
	/// <summary>
	/// Counts slots holding a positive id; unlike GetHorses it does not check that GameData can
	/// resolve the id.
	/// </summary>
	public virtual int GetNumHorses() {
		int count = 0;
			
		if(idCavalo1 > 0) count ++;
		if(idCavalo2 > 0) count ++;
		if(idCavalo3 > 0) count ++;
		if(idCavalo4 > 0) count ++;
		if(idCavalo5 > 0) count ++;
		if(idCavalo6 > 0) count ++;
		if(idCavalo7 > 0) count ++;
		if(idCavalo8 > 0) count ++;
		if(idCavalo9 > 0) count ++;
		if(idCavalo10 > 0) count ++;
		
		return count;
	}

	/// <summary>
	/// Ids that GameData cannot resolve are skipped, so the result can be shorter than
	/// GetNumHorses.
	/// </summary>
	public virtual Array GetHorses() {
		Array ret = new Array();
		HorseData hd = null;
		
		if(idCavalo1 > 0) {
			hd = GameData.Instance.GetHorseById(idCavalo1);
			if(hd!= null) ret.push(hd);
		}
		if(idCavalo2 > 0) {
			hd = GameData.Instance.GetHorseById(idCavalo2);
			if(hd!= null) ret.push(hd);
		}
		if(idCavalo3 > 0) {
			hd = GameData.Instance.GetHorseById(idCavalo3);
			if(hd!= null) ret.push(hd);
		}
		if(idCavalo4 > 0) {
			hd = GameData.Instance.GetHorseById(idCavalo4);
			if(hd!= null) ret.push(hd);
		}
		if(idCavalo5 > 0) {
			hd = GameData.Instance.GetHorseById(idCavalo5);
			if(hd!= null) ret.push(hd);
		}
		if(idCavalo6 > 0) {
			hd = GameData.Instance.GetHorseById(idCavalo6);
			if(hd!= null) ret.push(hd);
		}
		if(idCavalo7 > 0) {
			hd = GameData.Instance.GetHorseById(idCavalo7);
			if(hd!= null) ret.push(hd);
		}
		if(idCavalo8 > 0) {
			hd = GameData.Instance.GetHorseById(idCavalo8);
			if(hd!= null) ret.push(hd);
		}
		if(idCavalo9 > 0) {
			hd = GameData.Instance.GetHorseById(idCavalo9);
			if(hd!= null) ret.push(hd);
		}
		if(idCavalo10 > 0) {
			hd = GameData.Instance.GetHorseById(idCavalo10);
			if(hd!= null) ret.push(hd);
		}
		
		return ret;
	}
	
	/// <summary>
	/// With all ten slots full, nothing changes and no money is taken; the same id may occupy
	/// several slots.
	/// </summary>
	public virtual void BuyHorse(int aId, float aPreco) {
		bool salvou = false;
		if(idCavalo1 == 0) {
			idCavalo1 = aId;
			salvou = true;
		}
		else if(idCavalo2 == 0) {
			idCavalo2 = aId;
			salvou = true;
		}
		else if(idCavalo3 == 0) {
			idCavalo3 = aId;
			salvou = true;
		}
		else if(idCavalo4 == 0) {
			idCavalo4 = aId;
			salvou = true;
		}
		else if(idCavalo5 == 0) {
			idCavalo5 = aId;
			salvou = true;
		}
		else if(idCavalo6 == 0) {
			idCavalo6 = aId;
			salvou = true;
		}
		else if(idCavalo7 == 0) {
			idCavalo7 = aId;
			salvou = true;
		}
		else if(idCavalo8 == 0) {
			idCavalo8 = aId;
			salvou = true;
		}
		else if(idCavalo9 == 0) {
			idCavalo9 = aId;
			salvou = true;
		}
		else if(idCavalo10 == 0) {
			idCavalo10 = aId;
			salvou = true;
		}

		if(salvou) 
			cash = cash - aPreco;
	}
	
	/// <summary>
	/// Only the first slot matching aCavalo.id is cleared, so an id held in two slots needs two
	/// calls.
	/// </summary>
	public virtual void SellHorse(HorseData aCavalo) {
		bool salvou = false;
		
		if(idCavalo1 == aCavalo.id) {
			idCavalo1 = 0;
			salvou = true;
		}
		else if(idCavalo2 == aCavalo.id) {
			idCavalo2 = 0;
			salvou = true;
		}
		else if(idCavalo3 == aCavalo.id) {
			idCavalo3 = 0;
			salvou = true;
		}
		else if(idCavalo4 == aCavalo.id) {
			idCavalo4 = 0;
			salvou = true;
		}
		else if(idCavalo5 == aCavalo.id) {
			idCavalo5 = 0;
			salvou = true;
		}
		else if(idCavalo6 == aCavalo.id) {
			idCavalo6 = 0;
			salvou = true;
		}
		else if(idCavalo7 == aCavalo.id) {
			idCavalo7 = 0;
			salvou = true;
		}
		else if(idCavalo8 == aCavalo.id) {
			idCavalo8 = 0;
			salvou = true;
		}
		else if(idCavalo9 == aCavalo.id) {
			idCavalo9 = 0;
			salvou = true;
		}
		else if(idCavalo10 == aCavalo.id) {
			idCavalo10 = 0;
			salvou = true;
		}
		else 
			Debug.Log("nao foi possivel resgatar o cavalo premida ao comprar :(");


		// Credit comes from GetValorVenda only when a slot was cleared; an unmatched horse just
		// logs.
		if(salvou) 
			cash = cash + aCavalo.GetValorVenda();
			
	}
}
