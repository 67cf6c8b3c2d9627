/// <summary>
/// Names sounds by creature prefix and action; values count up from zero in declaration order, so
/// Calabaza_Appear is 0.
/// </summary>
public enum ARSounds
{
	Calabaza_Appear,
	Calabaza_Idle,
	Calabaza_Muerde,
	Fantasmas_Appear,
	Fantasmas_Idle,
	Fantasmas_Sustos,
	Fantasmas_Regreso,
	Gusano_Salida,
	Gusano_Idle,
	Gusano_Ataca1,
	Gusano_Ataca2,
	Gusano_Ataca3,
	Gusano_Regreso,
	Ojo_Idle,
	Ojo_Cae,
	Ojo_Izquierda,
	Ojo_Derecha,
	Ojo_Sube,
	Zombie_Lengua,
	Zombie_Idle,
	Zombie_Muerde,
	Zombie_Ojo
}
