/*
 * Keeps inventory cost layers for an article in tblCostos. Inbound rows (TIP_MOV 'EALM') carry
 * remaining stock EXI_ART and unit cost COS_UNI, and outbound rows ('SALM') are matched against
 * them oldest first. CosteoSalidaPromedio and AplicarSalidas draw down both sides of each match,
 * record it in tblAdicionalCapas, and delete rows whose EXI_ART reaches zero only after all
 * matching is done. CalcularCostoPromedio turns the remaining entry layers into a weighted average
 * per unit and per date, and ActualizarCostosOtrasUnidades rescales one unit's cost to the
 * article's other units. Each method opens its own connection through PS_Conexiones and closes it
 * at the end of a normal run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace PS_Costos
{
/// <summary>
/// Stateless: every procedure is static and works only through its parameters and the database, so
/// calls share no in-memory state and the order between them is set by the caller.
/// </summary>
public class Costos
{



	#region class methods
private void Class_Initialize()
	{
		
	}

	/// <summary>
	/// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. a'b becomes a''b;
	/// null becomes an empty string. Every text value concatenated into SQL in this class passes
	/// through here, while numbers and formatted dates are appended as they are.
	/// </summary>
	private static string EscaparComillas(string sValor)
	{
		return sValor == null ? "" : sValor.Replace("'", "''");
	}
		#endregion
		
		#region class procedures
	/// <summary>
	/// Consumes the entry layers of one article in one warehouse against the exit rows of folio
	/// sFolioDeSalida, oldest entry first (FEC_MOV, then NUM_MOV), and accumulates the cost of what
	/// was taken in cCostoPEPS, which is reset to zero first.
	/// </summary>
	public static void CosteoSalidaPromedio(string sCadenaDeConexionPS, byte bytManejadorBD, string sCodigoAlmacen, string sFolioDeSalida, string sCodigoArticulo, ref decimal cCostoPEPS)
	{
		long lNumMovtoEntrada;
		long lNumMovtoSalida;
		decimal cExistenciaEntrada;
		decimal cExistenciaSalida;
		decimal cCantidadImputadaSalida;
		string sEntradas;
		string sSalidas;
		string sReferencia;
		string sFechaSalida;
		System.Data.Common.DbConnection dbCnn;
		System.Data.DataTable rstEntradas;
		System.Data.DataTable rstSalidas;
		System.Data.DataTable rstConsulta;
		// Collects NUM_MOV values of rows left with no stock; they are deleted only after both
		// loops finish, so no row disappears while it is still being matched.
		System.Data.DataTable rstExistencias = new System.Data.DataTable();
		decimal cCantidadImputada = 0;
		decimal cCosto;
		decimal cCostoReferencia;
		string sLote;
		string sCaducidad;
		string sPedimento;
		string sFechaPedimento;
		dbCnn = PS_Conexiones.Conexiones.Conexion(sCadenaDeConexionPS, bytManejadorBD);
		rstExistencias.Columns.Add("NUM_ES", typeof(System.String));
		cCostoPEPS = 0;
		sEntradas = "SELECT NUM_MOV,EXI_ART,COS_UNI,REF_MOV,EQV_UND,NUM_LOT,FEC_CAD,NUM_PEDIM,FEC_PEDIM FROM tblCostos WHERE (COD1_ART='" + EscaparComillas(sCodigoArticulo) + "' AND TIP_MOV='EALM' AND COD_ALM='" + EscaparComillas(sCodigoAlmacen) + "' AND EXI_ART>0) ORDER BY FEC_MOV,NUM_MOV;";
		rstEntradas = PS_Conexiones.Conexiones.DevuelveDataTable(dbCnn, sEntradas);
		foreach(DataRow rowEntradas in rstEntradas.Rows)
		{
			lNumMovtoEntrada = Convert.ToInt64(rowEntradas["NUM_MOV"].ToString());
			cExistenciaEntrada = Convert.ToDecimal(rowEntradas["EXI_ART"].ToString());
			sReferencia = rowEntradas["REF_MOV"].ToString();
			// EQV_UND is the divisor that turns the layer's COS_UNI into a per-unit cost; zero
			// means COS_UNI is already per unit.
			cCantidadImputadaSalida = Convert.ToDecimal(rowEntradas["EQV_UND"].ToString());
			cCosto = Convert.ToDecimal(rowEntradas["COS_UNI"].ToString());
			cCostoReferencia = 0;
			cCostoReferencia = Convert.ToDecimal(rowEntradas["COS_UNI"].ToString());
			sLote = rowEntradas["NUM_LOT"].ToString();
			// If reading the column throws or gives an empty value, a fixed early date stands in,
			// so Convert.ToDateTime and GenerarFecha always receive a parseable date.
			try
			{
				sCaducidad = rowEntradas["FEC_CAD"].ToString();
			}
			catch
			{
				sCaducidad = "1800-01-01";
			}
			if (sCaducidad.Length == 0)
			{
				sCaducidad = "1800-01-01";
			}
			sCaducidad = PS_Formatos.Formatos.GenerarFecha(Convert.ToDateTime(sCaducidad), bytManejadorBD);
			sPedimento = rowEntradas["NUM_PEDIM"].ToString();
			// A missing or empty import date falls back to today's date instead.
			try
			{
				sFechaPedimento = rowEntradas["FEC_PEDIM"].ToString();
			}
			catch
			{
				sFechaPedimento = System.DateTime.Now.Date.ToString();
			}
			if (sFechaPedimento.Length == 0)
			{
				sFechaPedimento = System.DateTime.Now.Date.ToString();
			}
			sFechaPedimento = PS_Formatos.Formatos.GenerarFecha(Convert.ToDateTime(sFechaPedimento), bytManejadorBD);
			// Re-run for every entry layer, so each pass sees the EXI_ART that earlier passes
			// already reduced. The filter is only the folio and the article, not TIP_MOV.
			sSalidas = "SELECT NUM_MOV,EXI_ART,COS_UNI,EQV_UND FROM tblCostos WHERE (REF_MOV='" + EscaparComillas(sFolioDeSalida) + "' AND COD1_ART='" + EscaparComillas(sCodigoArticulo) + "');";
			rstSalidas = PS_Conexiones.Conexiones.DevuelveDataTable(dbCnn, sSalidas);
				foreach(DataRow rowSalidas in rstSalidas.Rows)
				{
					if (Convert.ToDecimal(rowSalidas["EXI_ART"].ToString()) > 0)
					{
						cExistenciaSalida = Convert.ToDecimal(rowSalidas["EXI_ART"].ToString());
						// The matched quantity is the smaller of the two remaining stocks. For
						// example, entry 10 and exit 4 gives 4 and leaves the entry at 6; entry 3
						// and exit 4 gives 3 and empties the entry.
						if (cExistenciaSalida >= cExistenciaEntrada)
						{
							cCantidadImputada = cExistenciaEntrada;
							cExistenciaEntrada = 0;
						}
						else
						{
							cCantidadImputada = cExistenciaSalida;
							cExistenciaEntrada = cExistenciaEntrada - cExistenciaSalida;
							}
					}
					else
					{
						continue;
					}
					// Adds quantity times per-unit cost. For example, a layer with COS_UNI 50 and
					// EQV_UND 5 costs 10 per unit, so 4 units add 40; with EQV_UND 0 the full 50
					// per unit is used.
					cCostoPEPS = cCostoPEPS + (cCantidadImputada * (cCantidadImputadaSalida == 0 ? cCosto : cCosto / cCantidadImputadaSalida));
					// The exit date comes from the folio's header in tblGralAlmacen, with today as
					// the fallback. It is formatted by GenerarFecha and placed unquoted in the
					// INSERT, so that output must already be a complete SQL date literal.
					sFechaSalida = PS_Conexiones.Conexiones.DevuelveValorConSentencia(dbCnn, "SELECT FEC_MOV FROM tblGralAlmacen WHERE (REF_MOV='" + EscaparComillas(sFolioDeSalida) + "');");
					if (sFechaSalida.Length == 0)
					{
						sFechaSalida = System.DateTime.Now.Date.ToString();
					}
					sFechaSalida = PS_Formatos.Formatos.GenerarFecha(Convert.ToDateTime(sFechaSalida), bytManejadorBD);
					// The entry row's used quantity SAL_ART rises and its stock EXI_ART falls by
					// the same amount, which keeps their sum unchanged.
					PS_Conexiones.Conexiones.EjecutaSentencia(dbCnn, "UPDATE tblCostos SET SAL_ART=SAL_ART + " + System.Convert.ToString(cCantidadImputada) + ",EXI_ART=EXI_ART - " + System.Convert.ToString(cCantidadImputada) + " WHERE NUM_MOV=" + System.Convert.ToString(lNumMovtoEntrada) + ";");
					// Records which entry layer fed which exit, how many units, the layer's
					// reference cost, and its lot, expiry and import data.
					PS_Conexiones.Conexiones.EjecutaSentencia(dbCnn, "INSERT INTO tblAdicionalCapas (NUM_ENT,REF_ENT,CAN_SAL,REF_SAL,COD1_ART,FEC_SAL,COS_REF,NUM_LOT,FEC_CAD,NUM_PEDIM,FEC_PEDIM) VALUES (" + System.Convert.ToString(lNumMovtoEntrada) + ",'" + EscaparComillas(sReferencia) + "'," + System.Convert.ToString(cCantidadImputada) + ",'" + EscaparComillas(sFolioDeSalida) + "','" + EscaparComillas(sCodigoArticulo) + "'," + sFechaSalida + "," + System.Convert.ToString(cCostoReferencia) + ",'" + EscaparComillas(sLote) + "'," + sCaducidad + ",'" + EscaparComillas(sPedimento) + "'," + sFechaPedimento + ");");
					// Stock is re-read after the UPDATE, so the exhaustion test uses the value now
					// stored in the database.
					sEntradas = "SELECT EXI_ART FROM tblCostos WHERE (NUM_MOV=" + System.Convert.ToString(lNumMovtoEntrada) + ");";
					rstConsulta = PS_Conexiones.Conexiones.DevuelveDataTable(dbCnn, sEntradas);
					foreach(DataRow rowEntradas2 in rstConsulta.Rows)
					{
						if (Convert.ToDecimal(rowEntradas2["EXI_ART"].ToString()) <= 0)
						{
							rstExistencias.Rows.Add(new object[] {lNumMovtoEntrada.ToString()});
						}
					}
					lNumMovtoSalida = Convert.ToInt64(rowSalidas["NUM_MOV"].ToString());
					// The exit row is reduced by the same quantity, so both sides of the match
					// stay in balance.
					PS_Conexiones.Conexiones.EjecutaSentencia(dbCnn, "UPDATE tblCostos SET SAL_ART=SAL_ART + " + System.Convert.ToString(cCantidadImputada) + ",EXI_ART=EXI_ART - " + System.Convert.ToString(cCantidadImputada) + " WHERE NUM_MOV=" + System.Convert.ToString(lNumMovtoSalida) + ";");
					sEntradas = "SELECT EXI_ART FROM tblCostos WHERE (NUM_MOV=" + System.Convert.ToString(lNumMovtoSalida) + ");";
					rstConsulta = PS_Conexiones.Conexiones.DevuelveDataTable(dbCnn, sEntradas);
					foreach(DataRow rowEntradas3 in rstConsulta.Rows)
					{
						if (Convert.ToDecimal(rowEntradas3["EXI_ART"].ToString()) <= 0)
						{
							rstExistencias.Rows.Add(new object[] {lNumMovtoSalida.ToString()});
						}
					}
				}
		}
		// Deferred deletion of exhausted entry and exit rows. A NUM_MOV may be listed more than
		// once.
		foreach(DataRow rowExistencias in rstExistencias.Rows)
		{
			PS_Conexiones.Conexiones.EjecutaSentencia(dbCnn, "DELETE FROM tblCostos WHERE (NUM_MOV=" + rowExistencias["NUM_ES"].ToString() + ");");
		}
		dbCnn.Close();
		
	}
				
	/// <summary>
	/// Recomputes the article's average cost across all warehouses from every entry layer that
	/// still has stock, then stores it per unit in tblUndCosPreArt and, when the formatted date is
	/// not empty, in tblPromedios.
	/// </summary>
	public static void CalcularCostoPromedio(string sCadenaDeConexionPS, byte bytManejadorBD, string sCodigoArticulo, System.DateTime dFecha)
	{
		decimal cTotalExistenciaEnUnidadesAlmacen;
		decimal cTotalValorExistenciaAlmacen;
		string sFecha;
		System.Data.Common.DbConnection dbCnn;
		cTotalExistenciaEnUnidadesAlmacen = 0;
		cTotalValorExistenciaAlmacen = 0;
		sFecha = PS_Formatos.Formatos.GenerarFecha(dFecha, bytManejadorBD);
		dbCnn = PS_Conexiones.Conexiones.Conexion(sCadenaDeConexionPS, bytManejadorBD);
		// Unlike the other procedures there is no COD_ALM filter, so the average spans all
		// warehouses.
		System.Data.DataTable rstEntradaSalidaAlmacen = PS_Conexiones.Conexiones.DevuelveDataTable(dbCnn, "SELECT EXI_ART,EQV_UND,COS_UNI FROM tblCostos WHERE ((COD1_ART='" + EscaparComillas(sCodigoArticulo) + "' AND TIP_MOV='EALM') AND EXI_ART>0);");
		foreach(DataRow rowEntradaSalidaAlmacen in rstEntradaSalidaAlmacen.Rows)
		{
			// Units are summed raw while value is divided by EQV_UND. For example, 10 units at 5
			// with EQV_UND 0 give 50, and 20 units at 8 with EQV_UND 2 give 80, so 30 units carry
			// a value of 130.
			cTotalExistenciaEnUnidadesAlmacen = cTotalExistenciaEnUnidadesAlmacen + Convert.ToDecimal(rowEntradaSalidaAlmacen["EXI_ART"].ToString());
			if (Convert.ToDecimal(rowEntradaSalidaAlmacen["EQV_UND"].ToString()) == 0)
			{
				cTotalValorExistenciaAlmacen = cTotalValorExistenciaAlmacen + Convert.ToDecimal(rowEntradaSalidaAlmacen["EXI_ART"].ToString()) * Convert.ToDecimal(rowEntradaSalidaAlmacen["COS_UNI"].ToString());
			}
			else
			{
				cTotalValorExistenciaAlmacen = cTotalValorExistenciaAlmacen + (Convert.ToDecimal(rowEntradaSalidaAlmacen["EXI_ART"].ToString()) / Convert.ToDecimal(rowEntradaSalidaAlmacen["EQV_UND"].ToString()) * Convert.ToDecimal(rowEntradaSalidaAlmacen["COS_UNI"].ToString()));
			}
		}
		// Every row read has EXI_ART greater than zero, so this holds exactly when at least one
		// layer was found, and the divisions below never see zero units.
		if (cTotalExistenciaEnUnidadesAlmacen != 0 || cTotalValorExistenciaAlmacen != 0)
		{
			rstEntradaSalidaAlmacen = PS_Conexiones.Conexiones.DevuelveDataTable(dbCnn, "SELECT COS_PRO,COD_UND,EQV_UND FROM tblUndCosPreArt WHERE (COD1_ART='" + EscaparComillas(sCodigoArticulo) + "');");
			foreach(DataRow rowEntradaSalidaAlmacen2 in rstEntradaSalidaAlmacen.Rows)
			{
				// Each unit's cost is the average times its equivalence. Continuing the example,
				// 130/30 ≈ 4.333 per unit, and a unit with EQV_UND 12 gets 52.
				PS_Conexiones.Conexiones.EjecutaSentencia(dbCnn, "UPDATE tblUndCosPreArt SET COS_PRO=" + System.Convert.ToString(cTotalValorExistenciaAlmacen / cTotalExistenciaEnUnidadesAlmacen * Convert.ToDecimal(rowEntradaSalidaAlmacen2["EQV_UND"].ToString())) + " WHERE (COD1_ART='" + EscaparComillas(sCodigoArticulo) + "' AND COD_UND='" + EscaparComillas(rowEntradaSalidaAlmacen2["COD_UND"].ToString()) + "');");
			}
			if (sFecha.Length > 0)
			{
				// Acts as an upsert keyed on article and date: existing rows are updated,
				// otherwise one row is inserted.
				rstEntradaSalidaAlmacen = PS_Conexiones.Conexiones.DevuelveDataTable(dbCnn, "SELECT * FROM tblPromedios WHERE COD1_ART='" + EscaparComillas(sCodigoArticulo) + "' AND FEC_PROM=" + sFecha + ";");
			if (rstEntradaSalidaAlmacen.Rows.Count > 0)
				{
					// Each pass runs the same UPDATE, which writes the same value to every
					// matching row.
					foreach(DataRow rowConsulta in rstEntradaSalidaAlmacen.Rows)
					{
						PS_Conexiones.Conexiones.EjecutaSentencia(dbCnn, "UPDATE tblPromedios SET COS_PROM=" + System.Convert.ToString(cTotalValorExistenciaAlmacen / cTotalExistenciaEnUnidadesAlmacen) + " WHERE COD1_ART='" + EscaparComillas(sCodigoArticulo) + "' AND FEC_PROM=" + sFecha + ";");
					}
				}
				else
				{
					PS_Conexiones.Conexiones.EjecutaSentencia(dbCnn, "INSERT INTO tblPromedios (COD1_ART,FEC_PROM,COS_PROM) VALUES ('" + EscaparComillas(sCodigoArticulo) + "'," + sFecha + "," + System.Convert.ToString(cTotalValorExistenciaAlmacen / cTotalExistenciaEnUnidadesAlmacen) + ");");
				}
			}
		}
		dbCnn.Close();
		
	}
		
	/// <summary>
	/// Allocates every pending exit of the article in the warehouse (SALM rows with EXI_ART above
	/// zero) against entry layers, taking both in the same order: expiry date first for perishable
	/// articles, then FEC_MOV and NUM_MOV.
	/// </summary>
	public static void AplicarSalidas(string sCadenaDeConexionPS, byte bytManejadorBD, string sCodigoArticulo, string sCodigoAlmacen, bool bArticuloCaduca)
	{
		bool bSaliendoCiclo = false;
		long lNumMovtoEntrada;
		long lNumMovtoSalida;
		decimal cCantidadDefinitivaImputada;
		decimal cCantidadImputadaDisponible;
		decimal cCantidadImputada;
		decimal cCosto;
		System.DateTime dFechaMovto = System.DateTime.Now;
		string sReferencia;
		string sReferencia2;
		string sSelect;
		string sOrden;
		string sLote;
		string sCaducidad;
		string sPedimento;
		string sFechaPedimento;
		System.Data.Common.DbConnection dbCnn;
		System.Data.DataTable rstUso = new System.Data.DataTable();
		dbCnn = PS_Conexiones.Conexiones.Conexion(sCadenaDeConexionPS, bytManejadorBD);
		rstUso.Columns.Add("NUM_ES", typeof(System.String));
		// The ORDER BY is built apart from this query so the same ordering clause can be reused
		// for the entry query inside the loop.
		sSelect = "SELECT REF_MOV,COD1_ART,CAN_ART,SAL_ART,EXI_ART,NUM_MOV,EQV_UND,NUM_LOT,FEC_CAD FROM tblCostos WHERE ((COD1_ART='" + EscaparComillas(sCodigoArticulo) + "') AND (TIP_MOV='SALM' AND COD_ALM='" + EscaparComillas(sCodigoAlmacen) + "' AND EXI_ART>0))";
		sOrden = "";
		if (bArticuloCaduca)
		{
			sOrden = "FEC_CAD,";
		}
		sOrden = " ORDER BY " + sOrden + "FEC_MOV,NUM_MOV;";
		sSelect = sSelect + sOrden;
		// Once this flag is cleared, the outer loop stops at its next exit row. It is cleared when
		// no entry layers remain or when an entry shows no stock.
		bSaliendoCiclo = true;
		System.Data.DataTable rstSalidas = PS_Conexiones.Conexiones.DevuelveDataTable(dbCnn, sSelect);
		foreach(DataRow rowSalidas in rstSalidas.Rows)
		{
			if (!bSaliendoCiclo)
			{
				break;
			}
			sReferencia = rowSalidas["REF_MOV"].ToString();
			lNumMovtoSalida = Convert.ToInt64(rowSalidas["NUM_MOV"].ToString());
			// cCantidadDefinitivaImputada tracks what the exit still needs, while
			// cCantidadImputadaDisponible is the amount to take from the current layer, capped by
			// that layer's stock and reset to the remainder after each layer.
			cCantidadImputadaDisponible = Convert.ToDecimal(rowSalidas["EXI_ART"].ToString());
			cCantidadDefinitivaImputada = cCantidadImputadaDisponible;
			decimal cExistenciaEntrada = 0;
			string sReferencia3 = "";
			// Entry layers are re-queried for each exit, so layers emptied by earlier exits are
			// filtered out by EXI_ART>0 even though their deletion is deferred.
			sSelect = "SELECT NUM_MOV,EXI_ART,REF_MOV,NUM_LOT,FEC_CAD,NUM_PEDIM,FEC_PEDIM FROM tblCostos WHERE ((COD1_ART='" + EscaparComillas(sCodigoArticulo) + "') AND TIP_MOV='EALM' AND COD_ALM='" + EscaparComillas(sCodigoAlmacen) + "' AND EXI_ART>0)" + sOrden + "";
			System.Data.DataTable rstEntradas = PS_Conexiones.Conexiones.DevuelveDataTable(dbCnn, sSelect);
			if (rstEntradas.Rows.Count == 0)
			{
				bSaliendoCiclo = false;
			}
			else
			{
				foreach(DataRow rowEntradas in rstEntradas.Rows)
				{
					if (cCantidadDefinitivaImputada <= 0)
					{
						break;
					}
					cExistenciaEntrada = Convert.ToDecimal(rowEntradas["EXI_ART"].ToString());
					if (cExistenciaEntrada <= 0)
					{
						bSaliendoCiclo = false;
					}
					else
					{
						// Example: an exit of 7 against layers of 5 and 4 takes 5 (emptying the
						// first layer), leaving 2, then takes 2 from the second layer, leaving it
						// at 2 and the exit at 0.
						if (cCantidadImputadaDisponible > cExistenciaEntrada)
						{
							cCantidadImputadaDisponible = cExistenciaEntrada;
						}
						cCosto = 0;
						dFechaMovto = System.DateTime.Now;
						sReferencia2 = rowEntradas["REF_MOV"].ToString();
						lNumMovtoEntrada = Convert.ToInt64(rowEntradas["NUM_MOV"].ToString());
						sLote = rowEntradas["NUM_LOT"].ToString();
						try
						{
							sCaducidad = rowEntradas["FEC_CAD"].ToString();
						}
						catch
						{
							sCaducidad = "1800-01-01";
						}
						if (sCaducidad.Length == 0)
						{
							sCaducidad = "1800-01-01";
						}
						sCaducidad = PS_Formatos.Formatos.GenerarFecha(Convert.ToDateTime(sCaducidad), bytManejadorBD);
						sPedimento = rowEntradas["NUM_PEDIM"].ToString();
						try
						{
							sFechaPedimento = rowEntradas["FEC_PEDIM"].ToString();
						}
						catch
						{
							sFechaPedimento = System.DateTime.Now.Date.ToString();
						}
						if (sFechaPedimento.Length == 0)
						{
							sFechaPedimento = System.DateTime.Now.Date.ToString();
						}
						sFechaPedimento = PS_Formatos.Formatos.GenerarFecha(Convert.ToDateTime(sFechaPedimento), bytManejadorBD);
						// Unit cost is read by a separate query on the entry's NUM_MOV rather than
						// from the row already loaded.
						cCosto = Convert.ToDecimal(PS_Conexiones.Conexiones.DevuelveValorConSentencia(dbCnn, "SELECT COS_UNI FROM tblCostos WHERE (NUM_MOV=" + lNumMovtoEntrada + ") AND (COD1_ART='" + EscaparComillas(sCodigoArticulo) + "');"));
						// The exit's date comes from its header in tblGralAlmacen; without one,
						// the current time captured for this layer is kept.
						sReferencia3 = PS_Conexiones.Conexiones.DevuelveValorConSentencia(dbCnn, "SELECT FEC_MOV FROM tblGralAlmacen WHERE REF_MOV='" + EscaparComillas(sReferencia) + "';");
						if (sReferencia3.Length > 0)
						{
							dFechaMovto = Convert.ToDateTime(sReferencia3);
						}
						// The exit row and the entry row each get SAL_ART raised and EXI_ART
						// lowered by the same quantity, with the tblAdicionalCapas record written
						// between the two updates.
						PS_Conexiones.Conexiones.EjecutaSentencia(dbCnn, "UPDATE tblCostos SET SAL_ART=SAL_ART + " + System.Convert.ToString(cCantidadImputadaDisponible) + ",EXI_ART=EXI_ART - " + System.Convert.ToString(cCantidadImputadaDisponible) + " WHERE NUM_MOV=" + System.Convert.ToString(lNumMovtoSalida) + ";");
						sReferencia3 = PS_Formatos.Formatos.GenerarFecha(dFechaMovto, bytManejadorBD);
						PS_Conexiones.Conexiones.EjecutaSentencia(dbCnn, "INSERT INTO tblAdicionalCapas (NUM_ENT,REF_ENT,CAN_SAL,REF_SAL,COD1_ART,FEC_SAL,COS_REF,NUM_LOT,FEC_CAD,NUM_PEDIM,FEC_PEDIM) VALUES (" + System.Convert.ToString(lNumMovtoEntrada) + ",'" + EscaparComillas(sReferencia2) + "'," + System.Convert.ToString(cCantidadImputadaDisponible) + ",'" + EscaparComillas(sReferencia) + "','" + EscaparComillas(sCodigoArticulo) + "'," + sReferencia3 + "," + System.Convert.ToString(cCosto) + ",'" + EscaparComillas(sLote) + "'," + sCaducidad + ",'" + EscaparComillas(sPedimento) + "'," + sFechaPedimento + ");");
						PS_Conexiones.Conexiones.EjecutaSentencia(dbCnn, "UPDATE tblCostos SET SAL_ART=SAL_ART + " + System.Convert.ToString(cCantidadImputadaDisponible) + ",EXI_ART=EXI_ART - " + System.Convert.ToString(cCantidadImputadaDisponible) + " WHERE NUM_MOV=" + System.Convert.ToString(lNumMovtoEntrada) + ";");
						cCantidadDefinitivaImputada = cCantidadDefinitivaImputada - cCantidadImputadaDisponible;
						// Both rows are re-read after their updates, and any with EXI_ART at or
						// below zero is queued in rstUso for deletion once all exits are
						// processed.
						System.Data.DataTable rstExistencias = PS_Conexiones.Conexiones.DevuelveDataTable(dbCnn, "SELECT EXI_ART FROM tblCostos WHERE (NUM_MOV=" + System.Convert.ToString(lNumMovtoSalida) + ");");
						foreach(DataRow rowEntradas2 in rstExistencias.Rows)
						{
							if (Convert.ToDecimal(rowEntradas2["EXI_ART"].ToString()) <= 0)
							{
								rstUso.Rows.Add(new object[] {lNumMovtoSalida.ToString()});
							}
						}
						rstExistencias.Clear();
						rstExistencias = PS_Conexiones.Conexiones.DevuelveDataTable(dbCnn, "SELECT EXI_ART FROM tblCostos WHERE (NUM_MOV=" + System.Convert.ToString(lNumMovtoEntrada) + ");");
						foreach(DataRow rowEntradas3 in rstExistencias.Rows)
						{
							if (Convert.ToDecimal(rowEntradas3["EXI_ART"].ToString()) <= 0)
							{
								rstUso.Rows.Add(new object[] {lNumMovtoEntrada.ToString()});
							}
						}
					}
					cCantidadImputadaDisponible = cCantidadDefinitivaImputada;
				}
			}
		}
		foreach(DataRow rowUso in rstUso.Rows)
		{
			PS_Conexiones.Conexiones.EjecutaSentencia(dbCnn, "DELETE FROM tblCostos WHERE (NUM_MOV=" + rowUso["NUM_ES"].ToString() + ");");
		}
		dbCnn.Close();
		
	}
				
	/// <summary>
	/// Reprices the article's other units from one unit's new cost in proportion to their
	/// equivalences, writing COS_UCO for every unit except the modified one.
	/// </summary>
	public static void ActualizarCostosOtrasUnidades(string sCadenaDeConexionPS, byte bytManejadorBD, string sCodigoArticulo, string sUnidadModificada, decimal cCostoUnidadModificada)
	{
		decimal cEquivalenciaUnidadModificada;
		decimal cEquivalenciaDelaUnidad;
		decimal cCostoDeUnidad;
		string sCodigoUnidad;
		string sEquivalencia;
		System.Data.Common.DbConnection dbCnn;
		dbCnn = PS_Conexiones.Conexiones.Conexion(sCadenaDeConexionPS, bytManejadorBD);
		sEquivalencia = PS_Conexiones.Conexiones.DevuelveValorConSentencia(dbCnn, "SELECT EQV_UND FROM tblUndCosPreArt WHERE COD1_ART='" + EscaparComillas(sCodigoArticulo) + "' AND COD_UND='" + EscaparComillas(sUnidadModificada) + "';");
		// An empty result (no row for the modified unit) is treated as an equivalence of 1.
		cEquivalenciaUnidadModificada = Convert.ToDecimal((sEquivalencia == "" ? "1" : sEquivalencia));
		System.Data.DataTable rstCostoPreventivoArticulo = PS_Conexiones.Conexiones.DevuelveDataTable(dbCnn, "SELECT EQV_UND,COD_UND FROM tblUndCosPreArt WHERE (COD1_ART='" + EscaparComillas(sCodigoArticulo) + "') AND (COD_UND<>'" + EscaparComillas(sUnidadModificada) + "');");
		foreach(DataRow rowCostoPreventivoArticulo in rstCostoPreventivoArticulo.Rows)
		{
			sCodigoUnidad = rowCostoPreventivoArticulo["COD_UND"].ToString();
			cEquivalenciaDelaUnidad = Convert.ToDecimal(rowCostoPreventivoArticulo["EQV_UND"].ToString());
			// Example: if the modified unit has EQV_UND 12 and costs 120, a unit with EQV_UND 1
			// gets 120 × (1/12) = 10.
			cCostoDeUnidad = cCostoUnidadModificada * (cEquivalenciaDelaUnidad / cEquivalenciaUnidadModificada);
			PS_Conexiones.Conexiones.EjecutaSentencia(dbCnn, "UPDATE tblUndCosPreArt SET COS_UCO=" + System.Convert.ToString(cCostoDeUnidad) + " WHERE (COD1_ART='" + EscaparComillas(sCodigoArticulo) + "' AND COD_UND='" + EscaparComillas(sCodigoUnidad) + "');");
		}
		dbCnn.Close();
		
	}
	#endregion
		
}
}
