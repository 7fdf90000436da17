/*
 * Runs one frame of the asteroid-style mode and its shared helpers inside Game1.
 * updateDisasteroids does the frame's work in order: it decays a score multiplier, counts live
 * enemies, and resolves collisions between bullets, pickups, enemies and the player. It then reads
 * the gamepad to steer and fire, moves the camera and parallax tiles, and calls
 * updatePlayerBullets, updateEnemies and updateEBullets. Last, it tops up bonus enemies and
 * decides level-complete or death. Enemies, bullets and pickups live in fixed pools that are
 * reused by toggling alive, and spawns take the first dead slots, so a full pool spawns nothing.
 * updateTimer keeps a minutes/seconds/ticks clock, and updateLoading counts down before calling
 * updateLoadGame.
 */
using System;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace IxneVex {
	public partial class Game1 : Microsoft.Xna.Framework.Game {
		
		// --- On Screen Calls ---
		public void updateDisasteroids() {
			// fCounter1 is the combo multiplier: it loses 0.02 per frame and never drops below
			// 1.0, so a value of 3.5 decays to 3.0 after 25 idle frames.
			stateEngine.fCounter1 -= 0.02f;
			if ( stateEngine.fCounter1 < 1.0f ) {
				stateEngine.fCounter1 = 1.0f;
			}
			
			// Truncation gives the integer multiplier used for scoring, so 2.99 still pays only
			// double.
			stateEngine.counter2 = ( int ) stateEngine.fCounter1;
			
			//Reduce weapon time left within powerup
			if ( stateEngine.weapon1 > 0 ) {
				// The powerup timer only runs while a special weapon is held. Pickups set it to
				// 750 or 1250 frames, and at zero weapon1 returns to 0, the single-shot default.
				stateEngine.wepTimer1--;
				if ( stateEngine.wepTimer1 <= 0 ) {
					stateEngine.weapon1 = 0;
				}
			}
			
			// Both counts are rebuilt from scratch in the loop below, so they must be zeroed first
			// every frame.
			stateEngine.counter1 = 0;
			stateEngine.counter3 = 0;
			// Wraps through 0..15, a 16-frame cycle.
			player.counter2++;
			if ( player.counter2 > 15 ) {
				player.counter2 = 0;
			}
			
			updateTimer("d");
			
			// counter1 counts live baddies with sPointer below 9, and counter3 counts only type 9.
			// Type 12 is in neither count. These counts are taken before this frame's kills, so
			// the level-complete check at the end sees last frame's total.
			foreach ( GameObject o in baddy ) {
				// Count main baddies
				if ( o.alive == true && o.sPointer < 9 ) {
					stateEngine.counter1++;
				}
				
				// Count bonus baddies
				if ( o.alive == true && o.sPointer == 9 ) {
					stateEngine.counter3++;
				}
			}
			
			updateExplosions();
			
			foreach ( GameObject o in eBullet ) {
				if ( o.alive == true ) {
					Rectangle pHitBox = player.rHitBox( 10 );
					if ( pHitBox.Intersects( o.hitbox() ) ) {
						o.alive = false;
						// An enemy bullet costs no lives here. It strips the powerup, starts a
						// 15-frame hit flash/rumble and resets the multiplier to 1.
						stateEngine.weapon1 = 0;
						player.beenHit = 15;
						vibSet( 1, up1, 1.0f, 15 );
						stateEngine.fCounter1 = 1.0f;
					}
				}
			}
			
			foreach ( GameObject o in collectable ) {
				if ( o.alive == true ) {
					Rectangle oHitBox = o.hitbox();
					if ( oHitBox.Intersects( player.hitbox() ) ) {
						// sPointer doubles as the pickup kind: 6, 7, 10 and 11 set weapon1 to 1,
						// 2, 3 and 4, and 8 grants a life.
						if ( o.sPointer == 6 ) {
							//Multi Shot
							o.alive = false;
							stateEngine.weapon1 = 1;
							stateEngine.wepTimer1 = 750;
							PlaySFX( 3 );
						}
						
						if ( o.sPointer == 7 ) {
							//Spray Shot
							o.alive = false;
							stateEngine.weapon1 = 2;
							stateEngine.wepTimer1 = 750;
							PlaySFX( 3 );
						}
						
						if ( o.sPointer == 8 ) {
							//Gain Life
							o.alive = false;
							// Lives are capped at player.counter5; a life pickup at the cap is
							// still consumed.
							if ( stateEngine.lives1 < player.counter5 ) {
								stateEngine.lives1++;
							}
							PlaySFX( 3 );
						}
						
						if ( o.sPointer == 10 ) {
							//Rear Shot
							o.alive = false;
							stateEngine.weapon1 = 3;
							stateEngine.wepTimer1 = 1250;
							PlaySFX( 3 );
						}
						
						if ( o.sPointer == 11 ) {
							//Star Shot
							o.alive = false;
							stateEngine.weapon1 = 4;
							stateEngine.wepTimer1 = 750;
							PlaySFX( 3 );
						}
					}
				}
			}
			
			//Update bullets
			foreach ( GameObject pB in pBullet ) {
				if ( pB.alive == true ) {
					foreach ( GameObject o in baddy ) {
						// Rechecking pB.alive stops a spent bullet from hitting more baddies,
						// including children just spawned into later pool slots, so one bullet
						// kills at most one baddy.
						if ( pB.alive == true && o.alive == true ) {
							if ( pB.hitbox().Intersects( o.hitbox() ) ) {
								//Boom! Bullet hits Asteroid
								
								bool killed = false;
								
								PlaySFX( 0 );
								createExplosion( o.position, 80, 80 );
								
								// Rolls 1..30, and rolls 1 to 5 each drop one pickup kind, so a
								// rock kill drops something 5 times in 30. Types above 6 (bonus
								// enemies) are forced to 30 and never drop.
								int chanceOfPowerUp = random.Next( 30 ) + 1;
								if ( o.sPointer > 6 ) {
									chanceOfPowerUp = 30;
								}
								if ( chanceOfPowerUp == 1 ) {
									bool dropped = false;
									// The dropped flag lets only the first dead collectable slot
									// be used; the rest of the loop does nothing.
									foreach ( GameObject p in collectable ) {
										if ( p.alive == false && dropped == false ) {
											p.alive = true;
											p.sPointer = 6;
											p.counter1 = 1;
											p.position = o.position;
											p.direction = 0;
											dropped = true;
										}
									}
								}
								
								if ( chanceOfPowerUp == 2 ) {
									bool dropped = false;
									foreach ( GameObject p in collectable ) {
										if ( p.alive == false && dropped == false ) {
											p.alive = true;
											p.sPointer = 7;
											p.counter1 = 2;
											p.position = o.position;
											p.direction = 0;
											dropped = true;
										}
									}
								}
								
								if ( chanceOfPowerUp == 3 ) {
									bool dropped = false;
									foreach ( GameObject p in collectable ) {
										if ( p.alive == false && dropped == false ) {
											p.alive = true;
											p.sPointer = 8;
											p.counter1 = 3;
											p.position = o.position;
											p.direction = 0;
											dropped = true;
										}
									}
								}
								
								if ( chanceOfPowerUp == 4 ) {
									bool dropped = false;
									foreach ( GameObject p in collectable ) {
										if ( p.alive == false && dropped == false ) {
											p.alive = true;
											p.sPointer = 10;
											p.counter1 = 3;
											p.position = o.position;
											p.direction = 0;
											dropped = true;
										}
									}
								}
								
								if ( chanceOfPowerUp == 5 ) {
									bool dropped = false;
									foreach ( GameObject p in collectable ) {
										if ( p.alive == false && dropped == false ) {
											p.alive = true;
											p.sPointer = 11;
											p.counter1 = 4;
											p.position = o.position;
											p.direction = 0;
											dropped = true;
										}
									}
								}
								
								//pointer 3 big src rock
								//4 med src rock
								//5 small src rock
								
								if ( o.sPointer == 3 ) {
									//Spawn four medium baddies
									int j = 0;
									// Splits a big rock into up to four medium rocks. j fixes the
									// signs of each child's velocity: j=0 (-,-), j=1 (+,-), j=2
									// (+,+), j=3 (-,+). Each child therefore heads into a
									// different diagonal quadrant. Fewer children appear if the
									// pool has fewer dead slots.
									foreach ( GameObject p in baddy ) {
										if ( p.alive == false && j < 4 ) {
											p.alive = true;
											// Random starting spin angle between 0.01 and 3.00
											// radians.
											p.direction = ( random.Next(300) + 1 ) / 100.0f;
											p.position = o.position;
											p.sPointer = 4;
											p.sprite = spriteBank[4];
											// Child speed per axis is 1..max, with max = wave+2
											// capped at 6. In wave 1, random.Next(3)+1 gives 1 to
											// 3.
											int max = stateEngine.wave + 2;
											if ( max > 6 ) {
												max = 6;
											}
											int xSpeed = random.Next( max ) + 1;
											int ySpeed = random.Next( max ) + 1;
											if ( j == 0 || j == 3 ) {
												xSpeed = -xSpeed;
											}
											if ( j == 0 || j == 1 ) {
												ySpeed = -ySpeed;
											}
											p.velocity = new Vector2 ( xSpeed, ySpeed );
											j++;
										}
									}
									o.alive = false;
									pB.alive = false;
									
									// Points scale with the multiplier: 10 here, 20 medium, 40
									// small, 50 type 9 and 100 type 12. With counter2 at 3, a big
									// rock is worth 30.
									stateEngine.score1 += 10 * stateEngine.counter2;
									// Every kill adds 1 to the multiplier, offsetting its
									// per-frame decay.
									stateEngine.fCounter1++;
									killed = true;
								}
								
								// killed lets only one size branch act on a single hit; medium
								// rocks split into four small ones the same way.
								if ( o.sPointer == 4 && killed == false) {
									int j = 0;
									foreach ( GameObject p in baddy ) {
										if ( p.alive == false && j < 4 ) {
											p.alive = true;
											p.direction = ( random.Next(300) + 1 ) / 100.0f;
											p.position = o.position;
											p.sPointer = 5;
											p.sprite = spriteBank[5];
											int max = stateEngine.wave + 2;
											if ( max > 6 ) {
												max = 6;
											}
											int xSpeed = random.Next( max ) + 1;
											int ySpeed = random.Next( max ) + 1;									
											if ( j == 0 || j == 3 ) {
												xSpeed = -xSpeed;
											}
											if ( j == 0 || j == 1 ) {
												ySpeed = -ySpeed;
											}
											p.velocity = new Vector2 ( xSpeed, ySpeed );
											j++;
										}
									}
									o.alive = false;
									pB.alive = false;
									killed = true;
									
									stateEngine.score1 += 20 * stateEngine.counter2;
									stateEngine.fCounter1 += 1;
								}
								
								if ( o.sPointer == 5 && killed == false ) {
									o.alive = false;
									pB.alive = false;
									killed = true;
									
									stateEngine.score1 += 40 * stateEngine.counter2;
									stateEngine.fCounter1 += 1;
								}
								
								if ( o.sPointer == 9 ) {
									o.alive = false;
									pB.alive = false;
									
									//Ufo
									stateEngine.score1 += 50 * stateEngine.counter2;
									stateEngine.fCounter1 += 1;
								}
								
								if ( o.sPointer == 12 ) {
									o.alive = false;
									pB.alive = false;
									
									//Viper
									stateEngine.score1 += 100 * stateEngine.counter2;
									stateEngine.fCounter1 += 1;
								}
							}
						}
					}
				}
			}
			
			//Update enemies
			foreach ( GameObject b in baddy ) {
				if ( b.alive == true ) {
					Rectangle bHitBox = b.hitbox();
					if ( bHitBox.Intersects( player.rHitBox (10) ) ) {
						// Ramming costs lives by size: 3 for big, 2 medium, 1 small or bonus. The
						// baddy is destroyed without splitting or scoring. lives1 may go negative;
						// death is judged at the end of the frame.
						if ( b.sPointer == 3 ) {
							stateEngine.lives1 -= 3;
						}
						
						if ( b.sPointer == 4 ) {
							stateEngine.lives1 -= 2;
						}
						
						if ( b.sPointer == 5 ) {
							stateEngine.lives1 -= 1;
						}
						
						if ( b.sPointer == 9 || b.sPointer == 12 ) {
							stateEngine.lives1 -= 1;
						}
						
						b.alive = false;
						createExplosion( b.position, 80, 80 );
						stateEngine.weapon1 = 0;
						player.beenHit = 15;
						vibSet( 1, up1, 1.0f, 15 );
						stateEngine.fCounter1 = 1.0f;
					}
				}
			}
			
			if ( player.beenHit > 0 ) {
				player.beenHit--;
			}
			
			updateInput1();
			// player.flag1 is true only on frames the thrust trigger is held.
			player.flag1 = false;
			
			// Start and A act only on the press edge: pressed now but released in oldGP1, so
			// holding a button does not repeat.
			if ( nowGP1.Buttons.Start == ButtonState.Pressed ) {
				if ( oldGP1.Buttons.Start == ButtonState.Released ) {
					stateEngine.paused = true;
				}
			}
			
			if ( nowGP1.Buttons.A == ButtonState.Pressed ) {
				if ( oldGP1.Buttons.A == ButtonState.Released ) {
					if ( stateEngine.flag1 == true ) {
						stateEngine.flag1 = false;
					} else { 
						stateEngine.flag1 = true;
					}
				}
			}
			
			//Rotate Player
			if (mHeldLeft1()  ) {
				// Turns 3 degrees per frame, so a full turn takes 120 frames.
				player.direction -= (float) ( Math.PI / 60 );
			}
			
			if ( mHeldRight1() ) {
				player.direction += (float) ( Math.PI / 60 );
			}
			
			//Move Player
			if ( nowGP1.Triggers.Left > 0.1f ) {
				// Thrust adds 0.35 while drag always removes 0.2, so holding gives a net gain of
				// 0.15 per frame. Thrusting also feeds the multiplier 0.015, which partly offsets
				// its 0.02 decay.
				player.speed += 0.35f;
				stateEngine.fCounter1 += 0.015f;
				player.flag1 = true;
			}
			player.speed -= 0.2f;
			
			if ( player.speed > 10f ) {
				player.speed = 10f;
			}
			
			// With no thrust, speed settles at 1.0, so the ship always drifts forward.
			if ( player.speed < 1.0f ) {
				player.speed = 1.0f;
			}
			
			player.rClamp();
			// Heading 0 moves along +Y. firePoint is a point 20 units ahead along the same
			// heading, used as the muzzle offset and as bullet velocity.
			player.velocity = Vector2.Transform(new Vector2 ( 0.0f, player.speed ), Matrix.CreateRotationZ( player.direction ) );
			player.firePoint = Vector2.Transform(new Vector2 ( 0.0f, 20.0f ), Matrix.CreateRotationZ( player.direction ) );
			{
				Vector2 proNewPos = player.position + player.velocity;
				// The world is 2560 square. If the next step would bring the sprite centre within
				// half a sprite of an edge, the step is cancelled and speed is zeroed; the clamp
				// to 1.0 restores drift on the next frame.
				if ( proNewPos.X < player.sprite.Width / 2
				|| proNewPos.X > 2560 - player.sprite.Width / 2
				|| proNewPos.Y < player.sprite.Height / 2
				|| proNewPos.Y > 2560 - player.sprite.Height / 2 ) {
					player.velocity = new Vector2 ( 0, 0 );
					player.speed = 0;
				}
				player.position += player.velocity;
			
			//Fire Bullets
			if ( player.counter1 > 0 ) {
				// counter1 is the fire cooldown in frames.
				player.counter1--;
			}
			
			if ( nowGP1.Triggers.Right > 0.2f && player.counter1 <= 0 ) {
				// The fire sound plays even when no bullet slot is free.
				PlaySFX( 2 );
				bool fired = false;
				// Standard and multi shot fire one bullet from the first dead slot. It travels at
				// 0.75×20 = 15 units per frame for 50 frames, so about 750 units. The cooldown
				// becomes 15 frames, or 5 with multi shot, and is set only if a slot was found.
				if ( stateEngine.weapon1 == 0 || stateEngine.weapon1 == 1 ) {
					foreach ( GameObject o in pBullet ) {
						if ( o.alive == false && fired == false ) {
							o.alive = true;
							o.position = player.position + player.firePoint;
							o.velocity = player.firePoint * 0.75f;
							fired = true;
							o.counter3 = 50;
							player.counter1 = 15;
							if ( stateEngine.weapon1 == 1 ) {
								player.counter1 = 5;
							}
						}
					}
				}
				
				// Spray fires up to three bullets: straight, then rotated -0.35 and +0.35 radians.
				if ( stateEngine.weapon1 == 2 ) {
					player.counter1 = 15;
					int j = 1;
					foreach ( GameObject o in pBullet ) {
						if ( o.alive == false && j < 4 ) {
							o.alive = true;
							o.position = player.position + player.firePoint;
							o.velocity = player.firePoint * 0.75f;
							o.counter3 = 50;
							if ( j == 2 ) {
								o.velocity = Vector2.Transform( o.velocity, Matrix.CreateRotationZ ( -0.35f ) );
							}
							if ( j == 3 ) {
								o.velocity = Vector2.Transform( o.velocity, Matrix.CreateRotationZ ( 0.35f ) );
							}
							j++;
						}
					}
				}
				
				// Rear shot fires forward and directly backward with a shorter 10-frame cooldown.
				if ( stateEngine.weapon1 == 3 ) {
					player.counter1 = 10;
					int j = 1;
					foreach ( GameObject o in pBullet ) {
						if ( o.alive == false && j < 3 ) {
							o.alive = true;
							o.position = player.position + player.firePoint;
							o.velocity = player.firePoint * 0.75f;
							o.counter3 = 50;
							if ( j == 2 ) {
								o.velocity = Vector2.Transform( o.velocity, Matrix.CreateRotationZ ( (float) Math.PI ) );
							}
							j++;
						}
					}
				}
				
				// Star shot spawns from the ship centre rather than the muzzle and fires forward,
				// backward and to both sides.
				if ( stateEngine.weapon1 == 4 ) {
					player.counter1 = 15;
					int j = 1;
					foreach ( GameObject o in pBullet ) {
						if ( o.alive == false && j < 5 ) {
							o.alive = true;
							o.position = player.position;
							o.velocity = player.firePoint * 0.75f;
							o.counter3 = 50;
							if ( j == 2 ) {
								o.velocity = Vector2.Transform( o.velocity, Matrix.CreateRotationZ ( (float) Math.PI ) );
							}
							if ( j == 3 ) {
								o.velocity = Vector2.Transform( o.velocity, Matrix.CreateRotationZ ( (float) Math.PI / 2 ) );
							}
							if ( j == 4 ) {
								o.velocity = Vector2.Transform( o.velocity, Matrix.CreateRotationZ ( -(float) Math.PI / 2 ) );
							}
							j++;
						}
					}
				}
			}
			
			//Update Camera Offset
			camVel = player.position - cameraOff;
			
			// Look ahead system for screen edges
			if ( cameraOff.X + camVel.X > 2560 - 512 || cameraOff.X + camVel.X < 512 ) {
				// The camera follows the player exactly, but on each axis it freezes when the new
				// offset would pass 512 from the X edges or 232 from the Y edges. It stops in
				// place rather than clamping, so with cameraOff.X at 2000 and the player at 2100,
				// the camera stays at 2000.
				camVel.X = 0;
			}
			
			if ( cameraOff.Y + camVel.Y > 2560 - 232 || cameraOff.Y + camVel.Y < 232 ) {
				camVel.Y = 0;
			}
			
			cameraOff += camVel;
			
			//Update Tile Offset
			tileOff -= (camVel / 10);
			// Parallax: the back tile scrolls at a tenth of camera motion and the fore tile at
			// half, and both are then wrapped.
			ftileOff -= (camVel / 2);
			updateTileClamp();
			
			//Update Bullets and cull
			updatePlayerBullets( 1 );
			// Bullets are culled after moving, so one given a lifetime of 50 lasts 50 frames
			// unless it leaves the world or hits something first.
			foreach ( GameObject pB in pBullet ) {
				if ( pB.alive == true ) {
					pB.counter3--;
					if ( pB.counter3 <= 0 ) {
						pB.alive = false;
					}
				}
			}
			
			// Enemies move after collision checks, so this frame's hits used last frame's enemy
			// positions.
			updateEnemies();
			updateEBullets( 1 );
			
			//Special Bonus Mode
			if ( stateEngine.wave > 1 && stateEngine.counter3 < stateEngine.wave * 2 ) {
				//Special or Bonus Level
				bool spawned = false;
				
				// From wave 2 on, while fewer than 2×wave type-9 enemies live, one is spawned per
				// frame. In wave 3, up to six are topped up one frame at a time. It appears at a
				// random X and at Y -300 or 2860, just outside the world, and updateEnemies then
				// steers it toward the player.
				foreach ( GameObject o in baddy ) {
					if ( spawned == false && o.alive == false ) {
						o.alive = true;
						o.sPointer = 9;
						o.sprite = spriteBank[9];
						o.position.X = random.Next( 2560 );
						
						int htbm = random.Next( 2 ) + 1; //Horizontal or Top/Bottom move
						o.position.Y = - 300;
						if ( htbm == 1 ) {
							o.position.Y = 2560 + 300;
						}
						
						// From wave 3, one spawn in four becomes type 12. Those are not counted in
						// counter3, so they do not use up the bonus cap.
						if ( stateEngine.wave > 2 && random.Next( 4 ) + 1 == 1 ) {
							o.sPointer = 12;
						}
						
						spawned = true;
					}
				}
			}
			
			// Both end checks can fire in one frame; the death check runs second, so PLAYERDYING
			// wins.
			if ( stateEngine.counter1 == 0 ) {
				stateEngine.triggerCount = 200;
				stateEngine.section = Gcon.GS_LEVELCOMPLETE;	//Break Section
			}
			
			if ( stateEngine.lives1 < 0 ) {
				createExplosion( player.position, 256, 256);
				stateEngine.section = Gcon.GS_PLAYERDYING;	// Player Dies
				stateEngine.triggerCount = 30;
			}
			}
		}
		
		/// <summary>
		/// Runs a clock of 60 ticks per second. "d" counts down and rebuilds timerString, "u"
		/// counts up without touching the string, and any other command does nothing.
		/// </summary>
		public void updateTimer( string cmd ) {
			if ( cmd == "d" ) {
				if ( stateEngine.timerGone == false ) {
				// Borrowing cascades: 1 : 00 with ticks at 0 becomes ticks 59 and 0 : 59.
				stateEngine.timeBits--;
				if ( stateEngine.timeBits < 0 ) {
					stateEngine.timeBits = 59;
					stateEngine.timeSeconds--;
					if ( stateEngine.timeSeconds < 0 ) {
						stateEngine.timeSeconds = 59;
						stateEngine.timeMinutes--;
					}
					
					// The timer ends only when minutes go negative, that is, one tick after 0 : 00
					// has run out.
					if ( stateEngine.timeMinutes < 0 ) {
						stateEngine.timerGone = true;
					}
				}
					
					// Builds "M : SS" with the seconds zero-padded, so 2 minutes 5 seconds reads
					// "2 : 05".
					stateEngine.timerString = stateEngine.timeMinutes + " : ";
					if ( stateEngine.timeSeconds < 10 ) {
						stateEngine.timerString += "0";
					}
					stateEngine.timerString += stateEngine.timeSeconds;
				}
			}
			
			if ( cmd == "u" ) {
				if ( stateEngine.timerGone == false ) {
					stateEngine.timeBits++;
					if ( stateEngine.timeBits > 59 ) {
						stateEngine.timeBits = 0;
						stateEngine.timeSeconds++;
						if ( stateEngine.timeSeconds > 59 ) {
							stateEngine.timeSeconds = 0;
							stateEngine.timeMinutes++;
						}
					}
				}
			}
			
			if ( cmd == "d" ) {
				if ( stateEngine.timerGone == true ) {
					// Overrides the string built earlier on the frame the timer runs out, and on
					// every later call.
					stateEngine.timerString = "0 : 00";
				}
			}
		}
		
		public void updateEnemies() {
			// Enemy movement exists only for NASTYROIDS; other games leave baddies untouched here.
			if ( stateEngine.currentGame == GameList.NASTYROIDS ) {
				foreach ( GameObject o in baddy ) {
					if ( o.alive == true ) {
						if ( o.sPointer > 2 && o.sPointer < 6 ) {
							o.position += o.velocity;
							// Rocks bounce off the world edges. Each position is pulled back
							// inside by half a sprite, and the velocity flips only when moving
							// outward, so a rock that is still overlapping does not flip back and
							// forth.
							if ( o.position.X < o.sprite.Width / 2 && o.velocity.X < 0 ){
								o.position.X = o.sprite.Width / 2;
								o.velocity.X = -o.velocity.X;
							}
							
							if ( o.position.Y < o.sprite.Height / 2 && o.velocity.Y < 0 ) {
								o.position.Y = o.sprite.Height / 2;
								o.velocity.Y = -o.velocity.Y;
							}
							
							if ( o.position.X > 2560 - o.sprite.Width / 2 && o.velocity.X > 0 ) {
								o.position.X = 2560 - o.sprite.Width / 2;
								o.velocity.X = -o.velocity.X;
							}
							
							if ( o.position.Y > 2560 - o.sprite.Height / 2 && o.velocity.Y > 0 ) {
								o.position.Y = 2560 - o.sprite.Height / 2;
								o.velocity.Y = -o.velocity.Y;
							}
							
							// Spins 0.05 radians per frame, with the angle kept within one turn of
							// -π to π.
							o.direction += 0.05f;
							if ( o.direction > MathHelper.Pi ) {
								o.direction -= MathHelper.Pi * 2;
							}
						}
						
						if ( o.sPointer == 9 ) {
							o.direction += 0.1f;
							o.rClamp();
							o.position += o.velocity;
							
							//speed settings for bonus type 9
							float max = 3.0f;
							float rate = 0.03f;
							
							// Homing: each axis nudges 0.03 toward the player per frame. The cap
							// is tested before adding, so speed can overshoot slightly, for
							// example 2.99 + 0.03 = 3.02. The new velocity applies from the next
							// frame.
							if ( o.position.X < player.position.X && o.velocity.X < max ) {
								o.velocity.X += rate;
							}
							if ( o.position.X > player.position.X && o.velocity.X > -max ) {
								o.velocity.X -= rate;
							}
							if ( o.position.Y < player.position.Y && o.velocity.Y < max ) {
								o.velocity.Y += rate;
							}
							if ( o.position.Y > player.position.Y && o.velocity.Y > -max ) {
								o.velocity.Y -= rate;
							}
						}
						
						if ( o.sPointer == 12 ) {
							o.direction += 0.07f;
							o.rClamp();
							o.position += o.velocity;
							
							//speed settings for bonus type 12
							float max = 2.0f;
							float rate = 0.02f;
							
							// Type 12 homes more slowly, at 0.02 per frame up to about 2.0.
							if ( o.position.X < player.position.X && o.velocity.X < max ) {
								o.velocity.X += rate;
							}
							if ( o.position.X > player.position.X && o.velocity.X > -max ) {
								o.velocity.X -= rate;
							}
							if ( o.position.Y < player.position.Y && o.velocity.Y < max ) {
								o.velocity.Y += rate;
							}
							if ( o.position.Y > player.position.Y && o.velocity.Y > -max ) {
								o.velocity.Y -= rate;
							}
							
							// Type 12 fires only when the player is inside a 500 by 300 box around
							// it, with a 1 in 120 chance per frame.
							if ( Math.Abs( player.position.X - o.position.X ) < 500.0f ) {
								if ( Math.Abs( player.position.Y - o.position.Y ) < 300.0f ) {
									if ( random.Next( 120 ) + 1 == 1 ) {
										PlaySFX( 1 );
										updateViperBullet( 5.0f, o.position, 99 );
									}
								}
							}
						}
					}
				}
			}
		}
		
		public void updatePlayerBullets( int dType ) {
			foreach ( GameObject pB in pBullet ) {
				if ( pB.alive == true ) {
					pB.position += pB.velocity;
					if ( dType == 0 ) {
						// dType 0 uses fixed screen bounds of 1280×720 with a 20-unit margin.
						if (pB.position.X < -20 ||
						pB.position.X > 320 * 4 + 20 ||
						pB.position.Y < -20 ||
						pB.position.Y > 180 * 4 + 20 ) {
							pB.alive = false;
						}
					}
					// dType 1 culls a bullet only once its hitbox has fully left the 2560 world.
					// Under other games, dType 1 culls nothing here.
					if ( dType == 1 && stateEngine.currentGame == GameList.NASTYROIDS ) {
						Rectangle rp = new Rectangle ( 0, 0, 2560, 2560 );
						if ( rp.Intersects ( pB.hitbox() ) == false ) {
							pB.alive = false;
						}
					}
				}
			}
		}
		
		public void updateEBullets( int dType ) {
			foreach ( GameObject eB in eBullet ) {
				if ( eB.alive == true ) {
					eB.position += eB.velocity;
					if ( dType == 0 ) {
						if (eB.position.X < -20 ||
						eB.position.X > 320 * 4 + 20 ||
						eB.position.Y < -20 ||
						eB.position.Y > 180 * 4 + 20 ) {
							eB.alive = false;
						}
					}
					
					if ( dType == 1 ) {
						if ( stateEngine.currentGame == GameList.NASTYROIDS ) {
							Rectangle r = new Rectangle ( 0, 0, 2560, 2560 );
							if ( r.Intersects ( eB.hitbox() ) == false ) {
								eB.alive = false;
							}
						}
						// RUBBISHROBOTS uses a 12500×720 play area for enemy bullet culling.
						if ( stateEngine.currentGame == GameList.RUBBISHROBOTS ) {
							Rectangle r = new Rectangle ( 0, 0, 12500, 720 );
							if ( r.Intersects ( eB.hitbox() ) == false ) {
								eB.alive = false;
							}
						}						
					}
				}
			}
		}
		
		public void updateTileClamp() {
			//Back Tile
			if ( tileOff.X > 0 ) {
				tileOff.X -= backTile.Width;
			}
			
			if ( tileOff.X < -backTile.Width ) {
				tileOff.X += backTile.Width;
			}
			
			if ( tileOff.Y > 0 ) {
				tileOff.Y -= backTile.Height;
			}
			
			if ( tileOff.Y < -backTile.Height ) {
				tileOff.Y += backTile.Height;
			}
			
			//Fore Tile
			if ( ftileOff.X > 0 ) {
				ftileOff.X -= foreTile.Width;
			}
			
			if ( ftileOff.X < -foreTile.Width ) {
				ftileOff.X += foreTile.Width;
			}
			
			if ( ftileOff.Y > 0 ) {
				ftileOff.Y -= foreTile.Height;
			}
			
			if ( ftileOff.Y < -foreTile.Height ) {
				ftileOff.Y += foreTile.Height;
			}
		}
		
		public void updateLoading() {
			player.secondGfx = false;
			// Counts the loading delay down and loads the game once it reaches zero.
			stateEngine.triggerCount--;
			if ( stateEngine.triggerCount <= 0 ) {
				updateLoadGame();
			}
		}
	}
}
