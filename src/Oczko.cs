/*
 * Holds the state of one grid cell: its shape, its rotation, its scene GameObject and four edge
 * flags. Krawedzie(int,int) picks an edge pattern for a shape. Obroc_Krawedzie and Obroc_Rotacje
 * turn the flags and the rotation by quarter steps in either direction.
 */
using UnityEngine;

public class Oczko 
{
	public int ksztalt;
	public int rotacja,rotacjaZerowa;
	public GameObject obiekt;
	public bool swieci;
	
	public bool left,right,top,bottom; //4 krawedzie 
	
	public char znak=' ';
	public int kierunek;
	
	public Oczko()
	{
	}
	
	public void Krawedzie(string k)
	{
		left=false;
		right=false;
		top=false;
		bottom=false;
		
		// The string is read as top, right, bottom, left. It needs at least four characters or
		// Substring throws, and any character other than '1' leaves that edge off.
		if(k.Substring(0,1)=="1") {top=true;}
		if(k.Substring(1,1)=="1") {right=true;}
		if(k.Substring(2,1)=="1") {bottom=true;}
		if(k.Substring(3,1)=="1") {left=true;}
	}
	
	public void Krawedzie(int k,int r)
	{
		// For shapes 0, 1, 2 and 4, every listed rotation gives the same pattern. Pairs not
		// listed, such as k=3 with r=2 or any k above 5, leave the flags as they were.
		if(k==0 && r==0){ Krawedzie("0111"); }
		if(k==0 && r==3){ Krawedzie("0111");	}
		if(k==0 && r==1){ Krawedzie("0111");	}
		if(k==0 && r==2){ Krawedzie("0111");	}
		
		if(k==1 && r==0){ Krawedzie("0111");	}
		if(k==1 && r==3){ Krawedzie("0111");	}
		if(k==1 && r==1){ Krawedzie("0111");	}
		if(k==1 && r==2){ Krawedzie("0111");	}
		
		if(k==2 && r==0){ Krawedzie("0011");	}
		if(k==2 && r==2){ Krawedzie("0011");	}
		if(k==2 && r==3){ Krawedzie("0011");	}
		if(k==2 && r==1){ Krawedzie("0011");	}
		
		if(k==3 && r==0){ Krawedzie("0101");	}
		if(k==3 && r==1){ Krawedzie("0101");	}
		
		if(k==4 && r==2){ Krawedzie("0010");	}
		if(k==4 && r==1){ Krawedzie("0010");	}
		if(k==4 && r==3){ Krawedzie("0010");	}
		if(k==4 && r==0){ Krawedzie("0010");	}
		
		if(k==5 && r==0){ Krawedzie("0000");	}
	}
	
	public void Obroc_Krawedzie(int ile_razy)
	{
		if(ile_razy==0){return;}
		
		if(ile_razy>0)
				for(int x=0; x<ile_razy; x++)	
				{		
					// One positive step is a clockwise quarter turn: old left becomes top, old top
					// becomes right, and so on. For example, 0011 (bottom, left) becomes 1001
					// (top, left).
					bool b=left;
					left=bottom;
					bottom=right;
					right=top;
					top=b;
				}
				else
				for(int x=0; x>ile_razy; x--)		
				{		
					// Each negative step turns the other way and undoes one positive step.
					bool b=left;
					left=top;
					top=right;
					right=bottom;
					bottom=b;
				}	
	
	}
	
	public void Obroc_Rotacje(int ile_razy) //ruch wskazówek PLUS, ruch odwrotny - MINUS
	{
		if(ile_razy==0){return;}
		
		if(ile_razy>0)
				for(int x=0; x<ile_razy; x++)	
				{		
					// Keeps rotacja within 0..3: 3 plus one step gives 0, and 0 minus one step
					// gives 3.
					rotacja=rotacja+1;
					if(rotacja<0){rotacja=3;}
					if(rotacja>3){rotacja=0;}
				}
				else
				for(int x=0; x>ile_razy; x--)		
				{		
					rotacja=rotacja-1;
					if(rotacja<0){rotacja=3;}
					if(rotacja>3){rotacja=0;}
				}

	}
	
	
}
