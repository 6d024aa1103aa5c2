using UnityEngine;

[System.Serializable]
public class HorseData {
	
	public int id;//indice no array "raw"
	public int grupo;
	
	public string      nome;
	public string      raca;
	public float       push;//"força"
	public float       vitalidade;
	public float       resistencia;
	public string      textura;
	public int         pontos;
	public int 		   rank = 0;
	
	public int 		   corridas = 0;
	public int		   vitorias = 0;
	public int		   posicaoMedia = 0;
	
	public int	 	   valor = 0;
	
	
	public int 		   currentLap = 0;
	public float  	   currentSeconds = 0;
	public float  	   raceSeconds = 0;
	public float  	   LastSeconds;
	public float  	   BestSeconds;
	public float  	   startTimer = 0f;
	
	public int		   posicao = 0;
	//Torneio
	public int		   pontosEvento = 0;
	public int		   premio = 0;
	public bool		   pontosJaCalculado = false;
	
	public float       auxiliar = 0;
	
	public int 		   genero = 0;//0 - masculino 1 - feminino
	
	public int		   paiId = 0;
	public int		   maeId = 0;
	public string	   textureBase;
	public int		   corVar = 0; // tesntando gerar variacoes por meio de hue adjust
	//breeding
	public int 		   resistenciaPlus = 0;
	public int 		   vitalidadePlus = 0;
	public int 		   pushPlus = 0;
	//%50 pego do pai %50 caulculado com a growth e o valor + alguns upgrades gratuitos(seguindo a mesma regra do growth)
	public int		   percentToPlus = 0;
	
	public Texture2D   textureBreed;
	/// <summary>
	/// Texture ids start at 1, not 0.
	/// </summary>
	public int 		   textureMainId=1;
	public int 		   textureDetId=1;
	public int 		   textureCrinaId=1;
	
	public int 		   pontosTorneio = 0;
	public int		   posicaoTorneio = 0;
	
	public int 		   pontosRodada = 0;
	
	public string 	nomeMP;
	public string 	playerAlias;
	
	/// <summary>
	/// Every new horse starts with 100 pontos.
	/// </summary>
	public HorseData() {
		pontos = 100;
	}
	
	/// <summary>
	/// Sale value is 70% of valor, truncated. For example, 155 gives 108.5, which becomes 108.
	/// </summary>
	public virtual int GetValorVenda() {
		
		float vvenda = valor * 0.7f;
		return (int) vvenda;
	}
}
