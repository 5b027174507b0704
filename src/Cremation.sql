-- Cremation.mdb: the program's database, as SQLite.
-- A Date/Time column takes only a date in the stand-in's form (yyyy-MM-dd HH:mm:ss) or NULL, as Jet refuses other text.
create table inputs (
  i_num integer primary key autoincrement,
  i_date datetime check (datetime(i_date) is i_date),
  i_class integer,
  class_num integer,
  fire_inout integer,
  fire_choice integer,
  fire_place text,
  fire_date datetime check (datetime(fire_date) is fire_date),
  fire_time text,
  fire_price integer,
  fire_issue integer,
  exemption text,
  issue integer,
  sub_type integer default 0
);

create table deceased (
  d_num integer primary key autoincrement,
  i_num integer,
  i_date datetime check (datetime(i_date) is i_date),
  d_name text,
  d_name2 text,
  d_number text,
  d_address1 text,
  d_address2 text,
  d_years text,
  d_place text,
  d_date datetime check (datetime(d_date) is d_date),
  d_time text,
  d_cause text,
  d_kind text,
  d_class integer,
  d_memo text,
  d_type text,
  open_place text
);

create table users (
  u_num integer primary key autoincrement,
  i_num integer,
  d_num integer,
  u_name text,
  u_name2 text,
  u_number text,
  u_address1 text,
  u_address2 text,
  u_relation text,
  u_phone text,
  u_mobile text,
  u_count integer,
  u_date datetime check (datetime(u_date) is u_date),
  u_type integer,
  u_issue integer
);

create table park (
  p_num integer primary key autoincrement,
  p_issue integer,
  i_num integer,
  d_num integer,
  p_date datetime check (datetime(p_date) is p_date),
  p_number text,
  p_price integer,
  set_date datetime check (datetime(set_date) is set_date),
  period datetime check (datetime(period) is period),
  period2 datetime check (datetime(period2) is period2),
  p_reason text,
  p_type integer,
  p_count integer
);

create table grave (
  g_num integer primary key autoincrement,
  g_issue integer,
  i_num integer,
  d_num integer,
  g_date datetime check (datetime(g_date) is g_date),
  g_type integer,
  input_date datetime check (datetime(input_date) is input_date)
);

create table outputs (
  o_num integer primary key autoincrement,
  o_issue integer,
  i_num integer,
  d_num integer,
  o_date datetime check (datetime(o_date) is o_date),
  o_type integer,
  input_date datetime check (datetime(input_date) is input_date)
);

create table energy (
  num integer primary key autoincrement,
  e_date datetime check (datetime(e_date) is e_date),
  e_fire integer,
  e_boiler integer,
  e_corn_worm integer,
  e_generator integer,
  e_electric real,
  e_water integer,
  res_number integer,
  observe_number integer,
  using_number integer,
  super_price integer,
  res_price integer,
  weather text,
  detail text,
  machine_price integer,
  interest_price integer,
  etc_price integer,
  market_memo text,
  payment_date datetime check (datetime(payment_date) is payment_date),
  payment_bank text,
  bone_price integer,
  bag_price integer,
  name_price integer,
  store_etc text
);

create table store_item (
  num integer primary key autoincrement,
  i_gname text,
  name text,
  in_price integer,
  out_price integer
);

create table store_inout (
  si_num integer,
  si_gname text,
  in_price integer,
  out_price integer,
  brefore_unit integer,
  in_unit integer,
  out_unit1 integer,
  out_unit2 integer,
  out_unit3 integer,
  out_unit integer,
  start_ticket integer,
  end_ticket integer,
  return_ticket integer,
  input_date datetime check (datetime(input_date) is input_date),
  total_price integer
);

create table admin (
  num integer primary key autoincrement,
  aaa text,
  a_state text,
  a_place text,
  a_repre text,
  a_position text,
  a_address1 text,
  a_address2 text,
  a_phone text,
  a_fax text,
  park_name text,
  grave_name text
);

create table first_set (
  fs_issue integer,
  fs_date datetime check (datetime(fs_date) is fs_date),
  fs_price1 text,
  fs_price2 text,
  fs_energy1 text,
  fs_energy2 text,
  fs_aver1 text,
  fs_aver2 text,
  fs_aver3 text,
  fs_exemption1 text,
  fs_exemption2 text,
  fs_exemption3 text,
  fs_total1 text,
  fs_total2 text,
  fs_total3 text,
  fs_fire1 text,
  fs_fire2 text,
  fs_fire3 text
);

create table post (
  Zip1 text,
  Zip2 text,
  Sido text,
  Gugun text,
  Dong text,
  Bunji text
);

insert into admin (aaa, a_state, a_place, a_repre, a_position, a_address1, a_address2, a_phone, a_fax, park_name, grave_name)
  values ('1', '', '', '', '', '', '', '', '', '', '');
